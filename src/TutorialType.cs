/*
 * Tutorial steps: active, left or right turn, stop, highway, and none.
 */
#region Using

using UnityEngine;

#endregion

public enum TutorialType
{
	Active,

	TurnLeft,
	TurnRight,

	Stop,
	Highway,

	None
}
