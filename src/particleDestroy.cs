/*
 * Destroys its object when groupSignal flags it out of bounds, or when DestroyCnt reaches 3. If a
 * NewtonBody is attached, it first removes the body from its group list.
 */
using UnityEngine;

public class particleDestroy : MonoBehaviour {
	public bool switchOn;
	private Transform thisTransform;
	private groupSignal thisGroup;
	public int DestroyCnt;
	int beforeCnt;

	// Use this for initialization
	void Start () {
		thisGroup = GetComponent<groupSignal>();
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (thisGroup.DestroyFlag == true) {
			if (GetComponent<NewtonBody> ()) {
				thisGroup.ListRemove (thisGroup.group);
			}
			Destroy (gameObject);
		}

		// When DestroyCnt rose by exactly one since the last frame and there are two children,
		// each child's count is raised too, so hits pass down through merged unions.
		if (DestroyCnt - 1 == beforeCnt && transform.childCount == 2) {
			transform.GetChild(0).GetComponent<particleDestroy>().DestroyCnt += 1;
			transform.GetChild(1).GetComponent<particleDestroy>().DestroyCnt += 1;
		}

		if (DestroyCnt == 3){
			if (GetComponent<NewtonBody>()) {
				GetComponent<groupSignal>().RemoveSelf();
			}
			Destroy(gameObject);
		}
		beforeCnt = DestroyCnt;
	}
}
