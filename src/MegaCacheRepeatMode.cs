/*
 * Names three cache repeat modes: Loop, Clamp and PingPong, numbered 0–2.
 */
using UnityEngine;

[System.Serializable]
public enum MegaCacheRepeatMode
{
		Loop = 0,
		Clamp = 1,
		PingPong = 2
}
