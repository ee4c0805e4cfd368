/*
 * SetOrder gives seven materials fixed render queue values from 1 to 7, with material2 lowest and
 * material1 highest. Lower queues draw first.
 */
using UnityEngine;

public class OrderControl : MonoBehaviour {

	public Material particle;
	public Material union;
	public Material particleTail;

	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;
	public Material material6;
	public Material material7;

	public void SetOrder () {
	
		material1.renderQueue = 7;
		material2.renderQueue = 1;
		material3.renderQueue = 2;
		material4.renderQueue = 3;
		material5.renderQueue = 4;
		material6.renderQueue = 5;
		material7.renderQueue = 6;
	}
}
