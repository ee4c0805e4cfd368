using UnityEngine;

/// <summary>
/// Spline interpolation used
/// </summary>
public enum MegaInterpMethod
{
    /// <summary>
    /// No smoothing
    /// </summary>
    None,
    /// <summary>
    /// Linear interp
    /// </summary>
    Linear,
    /// <summary>
    /// Bezier
    /// </summary>
    Bez,
}
