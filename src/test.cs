using UnityEngine;

public class test : MonoBehaviour {

    Renderer ren;

	// Use this for initialization
	void Start () {
	    ren = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // Queue 1 draws before standard geometry; .material makes a per-renderer copy.
        ren.material.renderQueue = 1;
	}
}
