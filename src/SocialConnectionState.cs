/*
 * Social service connection states: connecting, connected, disconnected.
 */
#region Using
using UnityEngine;
#endregion

public enum SocialConnectionState
{
	Connecting,
	Connected,
	Disconnected
}
