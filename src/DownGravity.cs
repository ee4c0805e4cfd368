/*
 * OnClick makes the center, planet and etc colliders solid and swaps each effect for its falling
 * counterpart. It then turns on gravity for all these bodies, so they fall.
 */
using UnityEngine;

public class DownGravity : MonoBehaviour {

	public GameObject center;
	public NewtonBody[] planet;
	public NewtonBody[] etc;
	public GameObject[] effect;
	public GameObject[] down_effect;
	bool DownChk = false;
	public int arr_size;
	public int etc_size;
	public int effect_size;

	float time;

	// Use this for initialization
	void Start () {
		time = 0;
	}

	public void OnClick () {
		time += Time.deltaTime;

		center.GetComponent<SphereCollider>().isTrigger = false;
		for(int i = 0; i < arr_size; i++){
			planet[i].GetComponent<SphereCollider>().isTrigger = false;
		}
		for(int i = 0; i < etc_size; i++){
			etc[i].GetComponent<BoxCollider>().isTrigger = false;
		}
		for(int i=0; i<effect_size; i++){
			effect[i].SetActive(false);
			down_effect[i].SetActive(true);
		}
	
		for(int i = 0; i < arr_size; i++){
			// Planets get a new Rigidbody here, while each etc body must already have one.
			planet[i].gameObject.AddComponent<Rigidbody>().useGravity = true;
		}
		for(int i = 0; i<etc_size; i++){
			etc[i].gameObject.GetComponent<Rigidbody>().useGravity = true;
		}
		DownChk = false;
	}
}
