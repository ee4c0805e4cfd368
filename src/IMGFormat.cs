/*
 * Names two image formats, Tga and Jpg, fixed at 0 and 1.
 */
using UnityEngine;

public enum IMGFormat
{
    Tga = 0,
    Jpg = 1
}
