/*
 * Names two blend modes for animation: Replace and Additive.
 */
using UnityEngine;

public enum MegaBlendAnimMode
{
    Replace,
    Additive,
}
