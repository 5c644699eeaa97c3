/*
 * Describes a road: its camera position and rotation modes, colour, speed and target speed, and an
 * ordered list of track pieces, each with a prefab name, a repeat count and up to two item slots.
 * RoadData copies whole roads or parts of them and derives counts and short display labels.
 * TrackData keeps a prefab name together with its index in a name list supplied by the caller, and
 * Prepare rebuilds the indexes, since only names, counts, item names and item values are
 * serialized. Mirror and Flip rewrite the prefab name and look the new name up in the same list.
 */
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------------------
[System.Serializable]
public class RoadData
//--------------------------------------------------------------
{
	[SerializeField] bool done;

	[SerializeField] CameraRotationType cameraRotation;
	[SerializeField] int speed;
	[SerializeField] int speedTarget;
	[SerializeField] Color color = new Color(1f, 1f, 1f, 1f);
	[SerializeField] CameraPositionType cameraPosition = CameraPositionType.Normal;

	[SerializeField] List<TrackData> tracks = new List<TrackData>();

	public bool Done { get { return done; } set { done = value; } }

	public Color Color { get { return color; } set { color = value; } }
	public CameraRotationType CameraRotation { get { return cameraRotation; } set { cameraRotation = value; } }
	public CameraPositionType CameraPosition { get { return cameraPosition; } set { cameraPosition = value; } }

	public int Speed { get { return speed; } set { speed = value; } }
	public int SpeedTarget { get { return speedTarget; } set { speedTarget = value; } }

	/// <summary>
	/// Gives a label like "(N) 12/15 (H)"; camera modes without a letter give four spaces, which
	/// keeps the labels aligned.
	/// </summary>
	public string Info { get { return string.Format("{0} {1} {2}", CameraPositionInfo(), SpeedInfo, CameraRotationInfo()); } }
	/// <summary>
	/// Shows the speed alone when no target is set, e.g. "12", or "12/15" when the target is 15.
	/// </summary>
	public string SpeedInfo { get { return speedTarget == 0 ? speed.ToString() : string.Format("{0}/{1}", speed, speedTarget); } }

	public string TracksInfo(WorldType world, int road)
	{
		int corrected = TracksCount(world, road);
		// Total piece count, followed by "|" and the corrected count unless the corrected count is
		// zero, e.g. "80|16".
		return corrected == 0 ? TracksCount().ToString() : TracksCount().ToString() + "|" + corrected;
	}

	//--------------------------------------------------------------
	// TILES

	// Track

	public List<TrackData> Tracks { get { return tracks; } }

	public void RemoveTrack(int index)
	{
		tracks.RemoveAt(index);
	}

	/// <summary>
	/// Sums the repeat counts, so a piece with Count 4 counts as four.
	/// </summary>
	public int TracksCount()
	{
		int count = 0;

		foreach (TrackData track in tracks)
		{
			count += track.Count;
		}

		return count;
	}

	/// <summary>
	/// Counts only pieces other than plain straights and corners, then subtracts a per-world offset
	/// and 2 for each full 50 in the road number. Example: CityRoad, road 120, 50 such pieces gives
	/// 50 - 30 - 4 = 16. Worlds not listed get no offset, and the result can go negative.
	/// </summary>
	public int TracksCount(WorldType world, int road)
	{
		int count = 0;

		foreach (TrackData track in tracks)
		{
			if (track.Prefab != "Straight" && track.Prefab != "CornerStart" && track.Prefab != "CornerMiddle" && track.Prefab != "CornerEnd")
				count += track.Count;
		}

		switch (world)
		{
			case WorldType.CityRoad:
				count -= 30;
				break;
			case WorldType.OffRoad:
				count -= 35;
				break;
			case WorldType.F1Road:
				count -= 30;
				break;
			case WorldType.BabyRoad:
				count -= 20;
				break;
		}

		count -= Mathf.FloorToInt(road / 50f) * 2;

		return count;
	}

	public void Paste(RoadData road)
	{
		// Replaces the track list with independent copies, so later edits to either road don't
		// affect the other; colour, camera and speed are left unchanged.
		tracks.Clear();

		foreach (TrackData t in road.tracks)
		{
			tracks.Add(t.Duplicate());
		}
	}

	public void PasteFull(RoadData road)
	{
		Paste(road);

		color = road.color;
		cameraRotation = road.cameraRotation;
		cameraPosition = road.cameraPosition;

		speed = road.speed;
		speedTarget = road.speedTarget;
	}

	public void PasteCamera(RoadData road)
	{
		// Copies only the two camera modes.
		cameraRotation = road.cameraRotation;
		cameraPosition = road.cameraPosition;
	}

	public string CameraPositionInfo()
	{
		switch (cameraPosition)
		{
			case CameraPositionType.Near:
				return "(N)";
			case CameraPositionType.Normal:
				return "    ";
			case CameraPositionType.Far:
				return "(F)";
		}
		return string.Empty;
	}

	public string CameraRotationInfo()
	{
		switch (cameraRotation)
		{
			case CameraRotationType.None:
				return "    ";
			case CameraRotationType.Small:
				return "(S)";
			case CameraRotationType.Medium:
				return "(M)";
			case CameraRotationType.Hard:
				return "(H)";
		}
		return string.Empty;
	}
}

//--------------------------------------------------------------
// TRACK
//--------------------------------------------------------------
[System.Serializable]
public class TrackData
{
	[SerializeField] string prefab;

	/// <summary>
	/// Not serialized and not copied by Paste.
	/// </summary>
	GameObject[] selection;

	/// <summary>
	/// prefabIndex and itemsIndex are not serialized, so Prepare rebuilds them from the stored
	/// names.
	/// </summary>
	int prefabIndex = -1;

	[SerializeField] int count = 1;

	int[] itemsIndex = new int[0];
	[SerializeField] string[] itemsName = new string[0];
	[SerializeField] int[] itemsValue = new int[0];

	public TrackData(TrackData track)
	{
		Paste(track);
	}

	public TrackData(string[] tracks, string[] items)
	{
		Prepare(tracks, items);
	}

	//--------------------------------------------------------------
	// METHOD

	public int PrefabIndex { get { return prefabIndex; } }
	public string Prefab { get { return prefab; } }
	public int Count { get { return count; } set { count = value; } }

	public int ItemsCount { get { return itemsName.Length; } }

	public int GetItemIndex(int index)
	{
		return itemsIndex[index];
	}

	public string GetItem(int index)
	{
		return itemsName[index];
	}

	public int GetItemValue(int index)
	{
		return itemsValue[index];
	}
	public void SetItemValue(int index, int value)
	{
		itemsValue[index] = value;
	}

	public string Info { get { return prefab + (count > 1 ? " x" + count : string.Empty); } }

	//--------------------------------------------------------------
	// GAMEOBJECT EDITOR
	public GameObject[] Selection { get { return selection; } set { selection = value; } }

	//--------------------------------------------------------------
	public void Prepare(string[] tracks, string[] items)
	{
		// An unknown prefab name is replaced by the first entry of the list, with index 0.
		prefabIndex = GetPrefab(ref prefab, tracks);

		// Keeps the index array the same length as the name array, so the indexes line up with the
		// names.
		if (itemsIndex == null || itemsIndex.Length != itemsName.Length)
			itemsIndex = new int[itemsName.Length];

		// Item names are matched to the items list only for tracks with exactly two slots; for
		// other slot counts the indexes stay as they are.
		if (itemsName.Length == 2)
		{
			for (int i = 0; i < itemsName.Length; i++)
			{
				GetPrefab(i, items);
			}
		}
	}

	public void SetPrefab(int index, string[] prefabs)
	{
		SetPrefab(ref prefab, ref prefabIndex, index, prefabs);
	}

	public void SetPrefabItem(int itemIndex, int index, string[] prefabs)
	{
		SetPrefab(itemIndex, index, prefabs);
	}

	public void SetPrefab(ref string pref, ref int prefIndex, int index, string[] prefabs)
	{
		// Choosing the current index again changes nothing. A different prefab reshapes the item
		// slots: two for the double straights, one for "Straight_Crossing" and none otherwise.
		if (prefIndex == index)
			return;

		prefIndex = index;
		pref = prefabs[index];

		CreateItems(IsDouble(pref) ? 2 : pref == "Straight_Crossing" ? 1 : 0);
	}

	public void SetPrefab(int itemIndex, int index, string[] prefabs)
	{
		// Records both the list index and the name of the item; its value is left unchanged.
		if (itemsIndex[itemIndex] == index)
			return;

		itemsIndex[itemIndex] = index;
		itemsName[itemIndex] = prefabs[index];
	}

	void CreateItems(int count)
	{
		// Reallocates only when the slot count changes, so switching between two double straights
		// keeps their items; new slots read "None" with index 0 and value 0.
		if (itemsName.Length != count)
		{
			itemsIndex = new int[count];
			itemsName = new string[count];
			itemsValue = new int[count];

			for(int i = 0; i < count; i++)
			{
				itemsIndex[i] = 0;
				itemsName[i] = "None";
			}
		}
	}

	int GetPrefab(ref string pref, string[] prefabs)
	{
		// Needs a non-empty list: a name that isn't found falls back to the first entry, and the
		// name itself is overwritten.
		for (int i = 0; i < prefabs.Length; i++)
		{
			if (prefabs[i] == pref)
				return i;
		}

		pref = prefabs[0];
		return 0;
	}

	void GetPrefab(int index, string[] prefabs)
	{
		for (int i = 0; i < prefabs.Length; i++)
		{
			if (prefabs[i] == itemsName[index])
			{
				itemsIndex[index] = i;
				return;
			}
		}
		itemsIndex[index] = 0;
		itemsName[index] = prefabs[0];
	}

	public void Paste(TrackData track)
	{
		prefabIndex = track.prefabIndex;
		prefab = track.prefab;
		count = track.count;

		// Sizes this track's slots from the source's index array, then copies element by element,
		// so the copy doesn't share arrays with the source.
		CreateItems(track.itemsIndex != null ? track.itemsIndex.Length : 0);
		for(int i = 0; i < itemsName.Length; i++)
		{
			itemsIndex[i] = track.itemsIndex[i];
			itemsName[i] = track.itemsName[i];
			itemsValue[i] = track.itemsValue[i];
		}
	}

	public TrackData Duplicate()
	{
		return new TrackData(this);
	}

	public static bool IsDouble(string prefab)
	{
		// True only for the three double-straight names, which get two item slots.
		return prefab == "Straight_Double" || prefab == "Straight_DoubleLong" || prefab == "Straight_DoubleLongest" ? true : false;
	}

	//--------------------------------------------------------------
	public void Mirror(string[] prefabs)
	{
		// Swaps every occurrence of Left and Right in the name, then looks up the new index; a
		// mirrored name missing from the list falls back to the first entry.
		if (prefab.IndexOf("Left") != -1)
		{
			prefab = prefab.Replace("Left", "Right");
			prefabIndex = GetPrefab(ref prefab, prefabs);
		}
		else if (prefab.IndexOf("Right") != -1)
		{
			prefab = prefab.Replace("Right", "Left");
			prefabIndex = GetPrefab(ref prefab, prefabs);
		}
	}

	public void Flip(string[] prefabs)
	{
		// Same approach for Start and End; a name containing both has only its Start parts
		// changed.
		if (prefab.IndexOf("Start") != -1)
		{
			prefab = prefab.Replace("Start", "End");
			prefabIndex = GetPrefab(ref prefab, prefabs);
		}
		else if (prefab.IndexOf("End") != -1)
		{
			prefab = prefab.Replace("End", "Start");
			prefabIndex = GetPrefab(ref prefab, prefabs);
		}
	}

	public void Replace()
	{
		// Swaps the two item slots, with their indexes, names and values; tracks without exactly
		// two slots are left alone.
		if (itemsIndex.Length != 2)
			return;

		int index = itemsIndex[0];
		itemsIndex[0] = itemsIndex[1];
		itemsIndex[1] = index;

		string name = itemsName[0];
		itemsName[0] = itemsName[1];
		itemsName[1] = name;

		index = itemsValue[0];
		itemsValue[0] = itemsValue[1];
		itemsValue[1] = index;
	}
}
