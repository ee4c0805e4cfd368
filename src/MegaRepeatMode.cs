using UnityEngine;

/// <summary>
/// The RepeatMode enum is used to define the repeat mode of animations.
/// </summary>
public enum MegaRepeatMode
{
	/// <summary>
	/// Modifier or key repeats the animation
	/// </summary>
	Loop,
	/// <summary>
	/// Modifier or key clamps at start / finish values
	/// </summary>
	Clamp,

	/// <summary>
	/// Modifier or key has finite loop back and forth
	/// </summary>
	PingPong,
}
