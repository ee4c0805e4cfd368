using UnityEngine;

/// <summary>
/// Axis
/// </summary>
public enum MegaAffect
{
    X,
    Y,
    Z,
    XY,
    XZ,
    YZ,
    XYZ,
    None,
}
