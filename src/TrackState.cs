/*
 * Track lifecycle stages, from Init through Prepare and Begin to End.
 */
#region Using

using UnityEngine;

#endregion

public enum TrackState
{
	Init,
	Prepare,
	Begin,
	End
}
