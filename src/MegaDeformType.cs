using UnityEngine;

/// <summary>
/// User for Lattice deformation
/// </summary>
public enum MegaDeformType
{
    Old,
    RayCast,
    NearPoint,
}
