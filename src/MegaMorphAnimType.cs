using UnityEngine;

/// <summary>
/// Bezier or Hermite morph animation
/// </summary>
public enum MegaMorphAnimType
{
    Bezier,
    Hermite,
}
