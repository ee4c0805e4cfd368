/*
 * Names rubber material presets, with Custom for user-set values.
 */
using UnityEngine;

public enum MegaRubberType
{
	Custom,
	SoftRubber,
	HardRubber,
	Jelly,
	SoftLatex,
}
