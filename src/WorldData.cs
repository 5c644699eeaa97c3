/*
 * Asset that describes one world: its icons, unlock rules, road prefabs, road list, item and track
 * prefabs, splines and tutorials. Prepare turns the item, track and spline lists into name-keyed
 * dictionaries, which GetItem, GetTrack and GetSpline then read, so it must run before those
 * lookups. Game runs it for every world at startup. PrepareEditor builds the same dictionaries and
 * also passes the name arrays to each track. The text properties format unlock progress from the
 * player's state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "WorldData", menuName = "Game/WorldData", order = 11)]
public class WorldData : ScriptableObject 
{
    public string Name;
    public WorldType Type;
    [Space]
    public WorldType UnlockWorld = WorldType.None;
    public Sprite MenuIcon;
    public Sprite InterfaceIcon;
    public Sprite PointsIcon;
    public Sprite PointsInterfaceIcon;
    public int UnlockAds;
    public int UnlockLevel;
    public GameObject RoadStart;
    public GameObject RoadLevel;
    public GameObject RoadEnd;
    public GameObject Point;

    public List<RoadData> Roads = new List<RoadData>();
    public List<GameObject> Characters;
    public List<GameObject> Items;
    public List<GameObject> Tracks;
    public List<BezierSpline> Splines;

    public List<TutorialData> Tutorial = new List<TutorialData>();

    /// <summary>
    /// Name arrays in the same order as Items and Tracks; itemsNames has an extra None entry at
    /// index 0.
    /// </summary>
    private string[] itemsNames;
    private string[] tracksNames;

    private Dictionary<string, GameObject> itemsDefinitions = new Dictionary<string, GameObject>();
    private Dictionary<string, GameObject> tracksDefinitions = new Dictionary<string, GameObject>();
    private Dictionary<string, BezierSpline> splinesDefinitions = new Dictionary<string, BezierSpline>();

    /// <summary>
    /// Unlocked ignores this flag and reports true whenever UnlockLevel is 0.
    /// </summary>
    private bool unlocked;
    private int showedAds;

    //--------------------------------------------------------------------------

    public TranslateState TranslateName = TranslateState.None; 

    public string[] ItemsNames { get { return itemsNames; } }
    public string[] TracksNames { get { return tracksNames; } }
    public bool Unlocked { get { return this.UnlockLevel == 0 ? true : unlocked; } set { unlocked = value; } } 
    public int ShowedAds { get { return showedAds; } set { showedAds = value; } }
    /// <summary>
    /// Shows the ads watched against the ads needed, such as 2/5.
    /// </summary>
    public string AdsInfo { get { return string.Format("{0}/{1}", showedAds, UnlockAds); } }
    /// <summary>
    /// Adds one to the player's last level in UnlockWorld, so a last level of 4 with an UnlockLevel
    /// of 10 shows 5/10.
    /// </summary>
    public string LevelInfo { get { return string.Format("{0}/{1}", Game.Player.GetWorldLast(UnlockWorld) + 1, UnlockLevel); } }
    /// <summary>
    /// Same figures, prefixed with the localized name of the UnlockWorld world; UnlockWorld must
    /// match a world in Parameters.Worlds, because Get returns null otherwise.
    /// </summary>
    public string WorldLevelInfo { get { return string.Format("{0}: {1}/{2}", Localization.Get(WorldData.Get(UnlockWorld).TranslateName), Game.Player.GetWorldLast(UnlockWorld) + 1, UnlockLevel); } }

    //--------------------------------------------------------------------------

    public void Prepare()
    {
        this.CreateItemsDictionary();
        this.CreateTracksDictionary();
        this.CreateSplinesDictionary();
    }

    public void PrepareEditor()
    {
        // Builds the same dictionaries as Prepare, then hands both name arrays to every track.
        this.CreateTracksDictionary();
        this.CreateItemsDictionary();
        this.CreateSplinesDictionary();

        foreach (RoadData road in Roads)
        {
            foreach (TrackData track in road.Tracks)
            {
                track.Prepare(this.tracksNames, this.itemsNames);
            }
        }
    }

    //--------------------------------------------------------------------------

    // Item

    public GameObject GetItem(string name)
    {
        // The indexer throws KeyNotFoundException for an unknown name; None maps to null.
        return this.itemsDefinitions[name];
    }

    private void CreateItemsDictionary()
    {
        this.itemsNames = new string[this.Items.Count + 1];
        this.itemsDefinitions.Clear();

        this.itemsNames[0] = "None";
        // Index 0 and the key None stand for no item, mapped to null.
        this.itemsDefinitions.Add("None", null);

        int i = 1;
        foreach (GameObject item in this.Items)
        {
            // Keeps the text after the first underscore, so Item_Cone becomes Cone, and a name
            // with no underscore is kept whole; two prefabs that yield the same name make Add
            // throw.
            string name = item.name.Substring(item.name.IndexOf("_") + 1);
            this.itemsNames[i++] = name;
            this.itemsDefinitions.Add(name, item);
        }
    }

    //--------------------------------------------------------------------------

    // Track

    public GameObject GetTrack(string name)
    {
        return this.tracksDefinitions[name];
    }

    private void CreateTracksDictionary()
    {
        this.tracksNames = new string[this.Tracks.Count];
        this.tracksDefinitions.Clear();

        int i = 0;
        foreach (GameObject track in this.Tracks)
        {
            // Keeps the text after Track_, so Track_Curve becomes Curve.
            string name = track.name.Substring(track.name.IndexOf("Track_") + "Track_".Length);
            this.tracksNames[i++] = name;
            this.tracksDefinitions.Add(name, track);
        }
    }

    //--------------------------------------------------------------------------

    // BezierSpline

    public BezierSpline GetSpline(string name)
    {
        // Unlike items and tracks, an unknown spline name returns null.
        return this.splinesDefinitions.ContainsKey(name) ? this.splinesDefinitions[name] : null;
    }

    private void CreateSplinesDictionary()
    {
        this.splinesDefinitions.Clear();

        foreach (BezierSpline spline in this.Splines)
        {
            // Keyed by the asset name as it stands; duplicate names make Add throw.
            this.splinesDefinitions.Add(spline.name, spline);
        }
    }

    //--------------------------------------------------------------------------

    public TutorialData GetTutorial(int road)
    {
        // The first entry whose Road matches is returned; the result is null when none does.
        foreach (TutorialData data in this.Tutorial)
        {
            if (data.Road == road)
            {
                return data;
            }
        }

        return null;
    }

    //--------------------------------------------------------------------------

    public static WorldData Get(WorldType world)
    {
        // Linear search of the configured worlds; returns null if no world has that type.
        foreach (WorldData data in Parameters.Worlds)
        {
            if (data.Type == world)
            {
                return data;
            }
        }

        return null;
    }
}
