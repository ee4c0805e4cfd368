/*
 * Names link sources: position, rotation, scale, angle and per-plane rotation values.
 */
using UnityEngine;

public enum MegaLinkSrc
{
    Position,
    LocalPosition,
    Rotation,
    LocalRotation,
    Scale,
    DotRotation,
    Angle,

    RotationXY,
	RotationXZ,
	RotationYZ,
}
