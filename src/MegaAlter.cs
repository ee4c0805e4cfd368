using UnityEngine;

/// <summary>
/// Alternat type
/// </summary>
public enum MegaAlter
{
    Offset,
    Scale,
    Both,
}
