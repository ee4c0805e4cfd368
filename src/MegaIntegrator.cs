/*
 * Names four integrators: Euler, Verlet, time-corrected Verlet and MidPoint.
 */
using UnityEngine;

public enum MegaIntegrator
{
	Euler,
	Verlet,
	VerletTimeCorrected,
	MidPoint
}
