/*
 * Declares a body list, a MaxMass object and a move flag, with no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class MassCamera : MonoBehaviour {
    private List<NewtonBody> bodies;
	public GameObject MaxMass;
	public bool move = false;
}
