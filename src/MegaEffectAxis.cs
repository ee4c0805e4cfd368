/*
 * Names effect axes: X, Y, or both together as XY.
 */
using UnityEngine;

public enum MegaEffectAxis
{
    X,
    Y,
    XY,
}
