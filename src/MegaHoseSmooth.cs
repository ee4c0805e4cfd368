/*
 * Names four hose smoothing options: all, none, sides only, segments only.
 */
using UnityEngine;

public enum MegaHoseSmooth
{
    SMOOTHALL,
    SMOOTHNONE,
    SMOOTHSIDES,
    SMOOTHSEGS,
}
