/*
 * Plain struct grouping a bounding box, offset, modifier set and target GameObject.
 */
using UnityEngine;

public struct MegaModContext
{
    public MegaBox3 bbox;
    public Vector3 Offset;
    public MegaModifiers mod;
    public GameObject go;
}
