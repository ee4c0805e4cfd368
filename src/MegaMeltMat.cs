/*
 * Names melt material presets, with Custom for user-set values.
 */
using UnityEngine;

public enum MegaMeltMat
{
	Ice,
	Glass,
	Jelly,
	Plastic,
	Custom,
}
