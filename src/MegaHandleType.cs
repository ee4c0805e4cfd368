/*
 * Names two handle kinds, Position and Free, in declaration order.
 */
using UnityEngine;

public enum MegaHandleType
{
    Position,
    Free,
}
