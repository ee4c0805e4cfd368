/*
 * Bit-flag channels with distinct powers of two; All (0x7fff) sets bits 0–14, covering every
 * listed flag.
 */
using UnityEngine;

public enum MegaModChannel
{
    None = 0,
    Verts = (1 << 0),
    UV    = (1 << 1),
    UV1   = (1 << 2),
    UV2   = (1 << 3),
    Normals = (1 << 4),
    Tris    = (1 << 5),
    Col    = (1 << 6),
    Selection = (1 << 7),
    All = 0x7fff,
}
