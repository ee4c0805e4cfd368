using UnityEngine;

/// <summary>
/// Painting mode for modifier
/// </summary>
public enum MegaPaintMode
{
    Add,
    Subtract,
    Set,
    Multiply,
}
