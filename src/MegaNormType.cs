using UnityEngine;

/// <summary>
/// Spline vertex normals calculation type.
/// </summary>
public enum MegaNormType
{
    /// <summary>
    /// Use actual vertex normals
    /// </summary>
    Normals,

    /// <summary>
    /// Calculate the normal by checking neighbour vertices
    /// </summary>
    Vertices,

    /// <summary>
    /// Based on users input preset up or pivot of object
    /// </summary>
    Average,
}
