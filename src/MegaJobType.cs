/*
 * Names five job kinds: modifier work plus face and vertex normal and tangent calculations.
 */
using UnityEngine;

public enum MegaJobType
{
    Modifier,
    FaceNormalCalc,
    VertexNormalCalc,
    FaceTangentCalc,
    VertexTangentCalc
}
