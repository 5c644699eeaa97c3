/*
 * Driving states a ride can be in, with None last.
 */
#region Using

using UnityEngine;

#endregion

public enum RideState
{
	Ride,
	Level,
	Turn,
	SideLeft,
	SideRight,
	Slow,
	Spline,
	End,
	None
}
