using UnityEngine;

/// <summary>
/// Normal recalculation method
/// </summary>
public enum MegaNormalMethod
{
    /// <summary>
    /// Uses Unity standard normal recalc method
    /// </summary>
    Unity,
    /// <summary>
    /// Uses users normal recalc method
    /// </summary>
    Mega,
}
