using UnityEngine;

/// <summary>
/// Possible fall off types used by effectors that use baked falloff.
/// </summary>
public enum MegaFallOff
{
    /// <summary>
    /// Exponetial falloff
    /// </summary>
    Gauss,
    /// <summary>
    /// Linear falloff
    /// </summary>
    Linear,

    /// <summary>
    ///  Falloff for Morph modifier to blend between multiple morph targets
    ///  Clamps at 0 and 1
    /// </summary>
    Point,
}
