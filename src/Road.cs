using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the drivable level roads from WorldData as chains of pooled track pieces, each piece
/// placed at the previous piece's "End" transform. Three lists hold the previous, current and next
/// road in slots 0, 1 and 2. CreateNext rotates those slots and rebuilds only the next road, so
/// play can continue while older pieces go back to the pool. Each built road is wired into a Track
/// linked list by Prepare and Connect. Its collectable point total becomes Points or the stored
/// next total. The static builders also run outside play mode, where pieces are destroyed
/// immediately and recorded in TrackData.Selection.
/// </summary>
public class Road : MonoBehaviour {

    int level;
    public int Level {
        get { return level; }
        set { level = value; }
    }
    int points;
    public int Points {
        get { return points; }
    }
    public int Tracks {
        // Counts every object in the current road, including the start or level marker pieces.
        get { return roadsList[1].Count; }
    }
    public int TracksNext {
        get { return roadsList[2].Count; }
    }

    List<GameObject>[] roadsList = new List<GameObject>[3];
    List<GameObject> tutorialList = new List<GameObject>();

    void Start () {
        // The slot lists are allocated in Start, so CreateStart works only after this component
        // has started.
        for (int i = 0; i < roadsList.Length; i++) {
            roadsList[i] = new List<GameObject>();
        }
    }

    public void CreateStart (int index, bool drivingCourse) {
        level = index;
        for (int i = 0; i < roadsList.Length; i++) {
            ClearTracks(roadsList[i]);
        }
        // Only the current road is built from scratch with a start piece. The next road continues
        // from its last End, and Connect links the two as one track chain.
        Create (roadsList[1], Game.WorldData, level + 0, transform, null);
        Create (roadsList[2], Game.WorldData, level + 1, transform, GetLastEnd (roadsList[1]));
        Connect (roadsList[1], roadsList[2]);
        Create (roadsList[0], Game.WorldData, level + 2, transform, GetLastEnd (roadsList[2]));
        ClearTracks(roadsList[0]);
        CreateTutorial (Game.WorldData, roadsList[1], level, tutorialList, false);
        points = Prepare (roadsList[1]);
        pointsNext = Prepare (roadsList[2]);
        // Index 0 is the start piece placed by Create, so index 1 is the first real track.
        roadsList[1][1].GetComponent<Track>().SetActive(true);
        RoadData roadData = Game.WorldData.Roads[level];
        Game.Player.StartLevel ();
        Game.Car.SetBackgroundColor(roadData.Color);
        Game.Car.Set (roadData, points);
        Game.Car.Run (drivingCourse);
    }

    public void SetNextLevel () {
        level++;
        points = pointsNext;
        // next is true because the road in slot 2 has no leading start piece. Tutorial track
        // indices are therefore shifted back by one.
        CreateTutorial (Game.WorldData, roadsList[2], level, tutorialList, true);
        Game.Car.Set (Game.WorldData.Roads[level], points);
    }

    int pointsNext;
    public void CreateNext () {
        // Past the last road there is nothing to build, so the slots are left as they are.
        if (level >= Game.WorldData.Roads.Count) {
            return;
        }
        // The oldest list is reused for the new next road after its pieces are returned to the
        // pool. The indices line up when SetNextLevel has already advanced level: the road just
        // built for level + 1 becomes current on the next rotation.
        List<GameObject> swap = roadsList[0];
        roadsList[0] = roadsList[1];
        roadsList[1] = roadsList[2];
        roadsList[2] = swap;
        ClearTracks(roadsList[2]);
        Create (roadsList[2], Game.WorldData, level + 1, transform, GetLastEnd(roadsList[1]));
        Connect (roadsList[1], roadsList[2]);
        pointsNext = Prepare (roadsList[2]);
    }

    public void CreateRestart (bool drivingCourse) {
        CreateStart (level, drivingCourse);
    }

    public void CreateSkip () {
        CreateStart (level + 1, false);
    }

    /// <summary>
    /// Initializes each track, links each one to the following track in list order, and returns the
    /// sum of their Points.
    /// </summary>
    public int Prepare (List<GameObject> road) {
        int points = 0;
        Track trackPrev = null;
        foreach (GameObject track in road) {
            Track trackComp = track.GetComponent<Track>();
            trackComp.Init();
            if (trackPrev != null) {
                trackPrev.SetNext (trackComp);
            }
            trackPrev = trackComp;
            points += trackComp.Points;
        }
        return points;
    }

    public static void Create (List<GameObject> road, WorldData worldData, int roadIndex, Transform parent, Transform prev) {

        // An out-of-range index leaves the list empty. GetLastEnd then returns null and Connect
        // skips linking.
        if (roadIndex >= worldData.Roads.Count) {
            return;
        }

        RoadData roadData = worldData.Roads[roadIndex];

        if (prev == null) {
            prev = CreateObject(worldData, roadData, null, worldData.RoadStart, road, parent, null);
            // Labels are one-based: the start piece shows roadIndex + 1, and the closing level
            // piece shows the next road's number, roadIndex + 2.
            CreateLevelNumber(prev.parent.gameObject, roadIndex + 1);
        }
        foreach (TrackData trackData in roadData.Tracks) {
            // In edit mode, the created objects are recorded per TrackData so they can be selected
            // in the editor.
            if (!Application.isPlaying) {
                trackData.Selection = new GameObject[trackData.Count];
            }
            for (int i = 0; i < trackData.Count; i++) {
                prev = CreateObject(worldData, roadData, trackData, worldData.GetTrack(trackData.Prefab), road, parent, prev);
                if (!Application.isPlaying) {
                    trackData.Selection[i] = prev.parent.gameObject;
                }
            }
        }
        // Every road but the last ends in a level marker; the last ends in RoadEnd, whose End
        // transform is not returned.
        if (roadIndex < worldData.Roads.Count - 1) {
            prev = CreateObject(worldData, roadData, null, worldData.RoadLevel, road, parent, prev);
            CreateLevelNumber(prev.parent.gameObject, roadIndex + 2);
        }
        else {
            CreateObject(worldData, roadData, null, worldData.RoadEnd, road, parent, prev);
        }
    }

    static Transform CreateObject (WorldData worldData, RoadData roadData, TrackData trackData, Object prefab, List<GameObject> road, Transform parent, Transform prev) {
        
        GameObject obj = CreateFromPrefab(prefab);
        // The piece itself is passed with no track, so it is not added to any Pool list.
        // ClearTracks returns it separately.
        SetObject(obj, parent, null);
        Track track = obj.gameObject.GetComponent<Track>();
        if (prev != null) {
            obj.transform.position = prev.position;
            obj.transform.rotation = prev.rotation;
        }
        track.Clear();
        SetSlot(worldData, track);
        SetCrossing(worldData, trackData, track);
        SetItems(worldData, trackData, track);
        if (road != null) {
            road.Add(obj);
        }
        // Returns the piece's "End" child, which becomes the anchor for the next piece.
        return obj.transform.Find("End");
    }

    static void CreateTutorial (WorldData worldData, List<GameObject> road, int level, List<GameObject> elements, bool next) {
        
        foreach (GameObject go in elements) {
            PoolManager.Destroy(go);
        }
        elements.Clear();

        TutorialData data = worldData.GetTutorial(level);
        if (data == null) {
            return;
        }

        foreach (TutorialTrackData track in data.Tracks) {
            GameObject item = CreateFromPrefab(Parameters.Main.TutorialBox);
            // Places a tutorial box at its track's position plus a configured offset, replacing
            // any boxes from the previous call.
            item.transform.position = road[track.Index - (next ? 1 : 0)].transform.position + track.Offset;
            item.GetComponent<Tutorial>().Set (track.Type, track.Translate);
            elements.Add(item);
        }
    }

    static GameObject SetObject (GameObject obj, Transform parent, Track track) {
        // World rotation is reset before parenting with worldPositionStays false. The object
        // therefore ends at the parent's origin with identity local rotation.
        obj.transform.rotation = Quaternion.identity;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.SetParent(parent.transform, false);
        if (track != null) {
            // Registering in track.Pool is what lets ClearTracks return decorations along with
            // their track.
            track.Pool.Add(obj);
        }
        return obj;
    }

    static void SetSlot (WorldData worldData, Track track) {
        Transform slot = track.transform.Find("SlotPoint");
        if (slot != null) {
            SetObject (CreateFromPrefab(worldData.Point), slot, track);
        }
    }

    static void SetCrossing (WorldData worldData, TrackData trackData, Track track) {
        // A track holding exactly one item gets a crossing character. Two items mean left and
        // right vehicles, handled by SetItems.
        if (trackData == null || trackData.ItemsCount != 1) {
            return;
        }
        Transform crossing = track.transform.Find("SlotCrossing");
        if (crossing != null) {
            // Random.Range with ints excludes the upper bound, so any character in the list can be
            // picked.
            GameObject item = CreateFromPrefab(worldData.Characters[Random.Range(0, worldData.Characters.Count)]);
            SetObject(item, crossing, track);
            item.transform.SetAsFirstSibling();
            // The item's numeric value is read as the side the character crosses from.
            item.GetComponent<Human>().SetSide((CrossingSideType)trackData.GetItemValue(0));
        }
    }

    static void SetItems (WorldData worldData, TrackData trackData, Track track) {
        if (trackData == null || trackData.ItemsCount != 2) {
            return;
        }
        if (trackData.GetItem(0) != "None") {
            Vehicle vehicle = SetObject(CreateFromPrefab(worldData.GetItem(trackData.GetItem(0))), track.transform.Find("SlotItemLeft"), track).GetComponent<Vehicle>();
            if (vehicle != null) {
                // Item values are percentages, so 50 sets SpeedCarPercent to 0.5.
                vehicle.SpeedCarPercent = trackData.GetItemValue(0) / 100.0f;
            }
        }
        if (trackData.GetItem(1) != "None") {
            Vehicle vehicle = SetObject(CreateFromPrefab(worldData.GetItem(trackData.GetItem(1))), track.transform.Find("SlotItemRight"), track).GetComponent<Vehicle>();
            if (vehicle != null) {
                vehicle.SpeedCarPercent = trackData.GetItemValue(1) / 100.0f;
            }
        }
    }

    static void CreateLevelNumber (GameObject obj, int level) {

        Track track = obj.GetComponent<Track>();
        Transform parent = obj.transform.Find("Level");
        string text = level.ToString();
        float offset = 0.0f;

        // Lays digits out left to right, each advanced by its End x plus one unit of spacing.
        foreach (char character in text) {
            GameObject go = SetObject(CreateFromPrefab(Parameters.Numbers[int.Parse(character.ToString())]), parent, track);
            go.transform.localPosition = new Vector3(offset, 0.0f, 0.0f);
            offset += go.transform.Find("End").localPosition.x + 1.0f;
        }

        // Centres the digits by removing the trailing gap and halving. With two digits whose End x
        // is 2, they start at 0 and 3 and the total is 6, giving an offset of 2.5. Positions
        // become -2.5 and 0.5, spanning -2.5 to 2.5.
        offset = (offset - 1.0f) * 0.5f;
        foreach (Transform t in parent.transform) {
            t.localPosition = new Vector3(t.localPosition.x - offset, 0.0f, 0.0f);
            t.localScale = Vector3.one;
        }
        // Numbers of three or more digits are shrunk by the configured scale so they fit.
        parent.localScale = level < 100 ? Vector3.one : Parameters.Main.RoadResizeNumber;
    }

    static GameObject CreateFromPrefab (Object prefab) {
        return PoolManager.Create(prefab);
    }

    public static void Connect (List<GameObject> road, List<GameObject> roadNext) {
        if (roadNext.Count == 0) {
            return;
        }
        // Joins two roads into one chain by linking the last track of one to the first of the
        // next.
        road[road.Count - 1].GetComponent<Track>().SetNext (roadNext[0].GetComponent<Track>());
    }

    public static Transform GetLastEnd (List<GameObject> road) {
        if (road.Count == 0) {
            return null;
        }
        return road.Count > 0 ? road[road.Count - 1].transform.Find("End") : null;
    }

    public static void ClearTracks (Transform road) {
        if (road.childCount == 0) {
            return;
        }
        int count = road.childCount;
        // Destroys in reverse so that removing a child does not shift the indices of those still
        // to visit.
        for (int i = count - 1; i >= 0; i--) {
            DestroyImmediate (road.transform.GetChild(i).gameObject);
        }
    }

    public static void ClearTracks (List<GameObject> road) {
        if (road.Count == 0) {
            return;
        }
        // In play mode, decorations and pieces go back to the pool. In edit mode, pieces are
        // destroyed outright.
        if (Application.isPlaying) {
            foreach (GameObject tile in road) {
                Track track = tile.GetComponent<Track>();
                foreach (GameObject item in track.Pool) {
                    PoolManager.Destroy(item);
                }
                PoolManager.Destroy(tile);
            }
        }
        else {
            foreach (GameObject tile in road) {
                DestroyImmediate (tile);
            }
        }
        // Emptying the list lets the same list be reused when building the next road.
        road.Clear();
    }

}
