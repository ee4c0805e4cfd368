/*
 * Grows this object's uniform scale by Factor on each physics step while changeStart is set. Its
 * two children are shrunk by the inverse ratio so their world size stays the same, and growth
 * stops once the x scale reaches targetScaleFactor.
 */
using UnityEngine;

public class UnionScaler : MonoBehaviour{
    public float targetScaleFactor;
    public float Factor = 0.01f;

    private Transform thisTransform;
    private Transform childTransform1;
    private Transform childTransform2;
    private float FactorChild;

    public bool changeStart = false;

    private void Awake(){
	thisTransform = transform;

    }

    void FixedUpdate(){
	if (changeStart) {
	    // Children are cached only when there are exactly two; otherwise the fields keep earlier
	    // values, or null.
	    if (thisTransform.childCount == 2) {

		childTransform1 = thisTransform.GetChild (0);
		childTransform2 = thisTransform.GetChild (1);
	    }

	    if (thisTransform.localScale.x < targetScaleFactor) {
		// Ratio of old to new scale: at x = 1 and Factor = 0.01 it is 1/1.01 ≈ 0.990.
		FactorChild = thisTransform.localScale.x / (thisTransform.localScale.x + Factor);


		thisTransform.localScale += new Vector3 (Factor, Factor, Factor);


		if (childTransform1) {
		    if (childTransform1.GetComponent<UnionScaler> ()) {
			childTransform1.localScale *= FactorChild;
			childTransform1.GetComponent<UnionScaler> ().targetScaleFactor *= FactorChild;
		    } else {
			childTransform1.localScale *= FactorChild;
		    }
		}

		if (childTransform2) {
		    if (childTransform2.GetComponent<UnionScaler> ()) {
			childTransform2.localScale *= FactorChild;
			childTransform2.GetComponent<UnionScaler> ().targetScaleFactor *= FactorChild;
		    } else {
			childTransform2.localScale *= FactorChild;
		    }
		}
	    } else if (thisTransform.localScale.x >= targetScaleFactor) {
		// The last step can overshoot by up to Factor, so the target is reset to the scale
		// actually reached.
		targetScaleFactor = thisTransform.localScale.x;

		changeStart = false;
	    }
	}
    }

}
