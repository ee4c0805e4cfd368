using UnityEngine;

/// <summary>
/// Attract or repulse type
/// </summary>
public enum MegaAttractType
{
    Attract,
    Repulse,
    Rotate,
}
