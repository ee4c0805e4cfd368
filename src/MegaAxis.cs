using UnityEngine;

/// <summary>
/// Axis
/// </summary>
public enum MegaAxis
{
    X,
    Y,
    Z,
}
