/*
 * Serializable tutorial data: a named tutorial for a road number with a list of per-track entries,
 * each holding an index, an offset, and type and translate settings that default to None.
 */
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------------------
[System.Serializable]
public class TutorialData
//--------------------------------------------------------------
{
	public string Name;
	public int Road;
	public List<TutorialTrackData> Tracks = new List<TutorialTrackData>();
}

[System.Serializable]
public class TutorialTrackData
{
	public string Name;

	public int Index;
	public Vector3 Offset;

	public TutorialType Type = TutorialType.None;

	public TranslateState Translate = TranslateState.None;
}
