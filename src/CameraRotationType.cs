/*
 * Camera rotation strengths, from no rotation up to hard rotation.
 */
#region Using

using UnityEngine;

#endregion

public enum CameraRotationType
{
	None,
	Small,
	Medium,
	Hard
}
