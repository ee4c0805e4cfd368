using UnityEngine;

/// <summary>
/// Shape type for MeshShape
/// </summary>
public enum MeshShapeType
{
    Fill,
    Tube,
    Box,
    Ribbon,
}
