/*
 * Which side a crossing is on: right or left.
 */
#region Using
using UnityEngine;
#endregion

public enum CrossingSideType
{
	Right,
	Left
}
