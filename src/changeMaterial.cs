/*
 * Chooses the material once, from the x scale: A below 2, B below 3, C below 6, and D from 6
 * upward. Below 1, the current material is kept.
 */
using UnityEngine;

public class changeMaterial : MonoBehaviour {
	public Material planetA;
	public Material planetB;
	public Material planetC;
	public Material planetD;
	Renderer ren;
	// Use this for initialization
	void Start () {
		ren = GetComponent<Renderer>();
		if (transform.localScale.x >= 1){
			if (transform.localScale.x >= 2){
				if (transform.localScale.x >= 3){
					if (transform.localScale.x >= 6){
						ren.material = planetD;
					}else{
						ren.material = planetC;
					}
				}else{
					ren.material = planetB;
				}
			}else{
				ren.material = planetA;
			}
		}
	}
}
