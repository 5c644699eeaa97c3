/*
 * The four road worlds, plus None for no world.
 */
#region Using

using UnityEngine;

#endregion

public enum WorldType
{
	CityRoad,
	OffRoad,
	F1Road,
	BabyRoad,

	None
}
