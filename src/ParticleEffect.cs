/*
 * EffectGravity turns on gravity for the Rigidbody on the assigned particle object.
 */
using UnityEngine;

public class ParticleEffect : MonoBehaviour {
	public GameObject particle;

	bool clicked = false;

	public void EffectGravity(){
		particle.GetComponent<Rigidbody>().useGravity = true;
	}
}
