using UnityEngine;

/// <summary>
/// Volume type for bloat modifier
/// </summary>
public enum MegaVolumeType
{
    Box,
    Sphere,
}
