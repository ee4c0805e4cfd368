using UnityEngine;

/// <summary>
/// Channels where bloat gets stored
/// </summary>
public enum MegaWeightChannel
{
    Red,
    Green,
    Blue,
    Alpha,
    None,
}
