/*
 * Start activates the first count children one by one, term seconds apart, so count must not
 * exceed the child count.
 */
using UnityEngine;
using System.Collections;

public class new_rain : MonoBehaviour {
	public int count;
	public float term = 0.2f;
	// Use this for initialization
	void Start () {
		this.StartCoroutine (rain ());
	}
	
	IEnumerator rain(){
		for(int i = 0; i < count; i++){
			transform.GetChild (i).gameObject.SetActive (true);
			yield return new WaitForSeconds(this.term);
		}
	}
}
