using UnityEngine;

/// <summary>
/// Identifies channels to paint in
/// </summary>
public enum MegaChannel
{
    Red,
    Green,
    Blue,
    Alpha,
}
