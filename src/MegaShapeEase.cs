using UnityEngine;

/// <summary>
/// Easing of animation type
/// </summary>
public enum MegaShapeEase
{
    Linear,
    Sine,
}
