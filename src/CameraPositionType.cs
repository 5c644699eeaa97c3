/*
 * Three camera distance presets, ordered from nearest to farthest.
 */
#region Using

using UnityEngine;

#endregion

public enum CameraPositionType
{
	Near,
	Normal,
	Far
}
