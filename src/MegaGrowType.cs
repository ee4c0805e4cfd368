using UnityEngine;

/// <summary>
/// What type of grow to do
/// </summary>
public enum MegaGrowType
{
    TowardX,
    TowardY,
    TowardZ,

    TowardGrid,
    Subdiv,
}
