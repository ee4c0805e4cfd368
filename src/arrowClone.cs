/*
 * Each cloning call leaves a gray copy of cObject at 0.6 alpha, 0.1 units below it, with its
 * animation stopped.
 */
using UnityEngine;

public class arrowClone : MonoBehaviour {
	public GameObject clone;
	public GameObject cObject;
	public static int num = 0;
	private Vector3 factor;
	private Color color = Color.gray;

	// Use this for initialization
	void Start () {
		color.a = 0.6f;
		factor = new Vector3 (0, 0.1f, 0);
	}
	
	public void cloning(){
        // num is static, so numbering continues across all instances, and the first copy gets 1.
        num++;
		clone = Instantiate(cObject, cObject.transform.position - factor, cObject.transform.rotation) as GameObject;
		clone.GetComponent<Animator>().enabled = false;
		clone.transform.localScale = cObject.transform.lossyScale;
		clone.GetComponent<SpriteRenderer>().color = color;
		clone.AddComponent<moveArrowSystem>().signalNum = num;
		moveArrowSystem.numPlus();
	}
}
