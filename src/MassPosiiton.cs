/*
 * Holds a mass value and a position, which defaults to the origin.
 */
using UnityEngine;

public class MassPosiiton : MonoBehaviour {
	public float mass;
	public Vector3 position = Vector3.zero;
}
