/*
 * Merges two colliding bodies. One side spawns a union clone at their mass-weighted point and
 * gives it their combined mass and a momentum-conserving speed. It copies its own settings to the
 * clone and parents both originals under it, so positioning pulls them in. Both originals leave
 * the group lists and stop regrouping.
 */
using UnityEngine;

public class unionCollision : MonoBehaviour {
	public int signalNum;
	public GameObject union;
	public GameObject clone;
	public float basicScale;
	public float basicMass;
	private GameObject planet;
	private NewtonBody thisBody, otherBody, cloneBody;
	private groupSignal thisGroup, otherGroup, cloneGroup;
	private float thisMass, otherMass;
	private Vector3 thisVelocity, otherVelocity;
	private unionCollision cloneUnionCollision;
	private float scaleFactor, positionFactor;
	private float beforeScaleFactor;
	private SphereCollider co;

	void Start(){
		planet = GameObject.Find ("Planets");
		thisBody = GetComponent<NewtonBody> ();
		thisGroup = GetComponent<groupSignal>();
		co = GetComponent<SphereCollider> ();
	}
	
	void OnTriggerEnter (Collider other) {
		// Objects named Cube are ignored entirely.
		if(other.gameObject.name != "Cube")
		{
			otherBody = other.GetComponent<NewtonBody>();
			otherGroup = other.GetComponent<groupSignal>();
			// Both bodies receive this trigger. The co.enabled check, plus turning off both
			// colliders, lets only one side build the clone: the first to run with signalNum
			// greater than or equal to the other's.
			if (co.enabled == true && signalNum >= other.GetComponent<unionCollision>().signalNum)
			{
				co.enabled = false;
				other.GetComponent<SphereCollider> ().enabled = false;
				
				cloning (other);
				
				cloneBodySetting ();
				
				cloneUnionColSetting ();
				
				clone.GetComponent<SphereCollider> ().enabled = true;

				cloneScaleSetting (other);
				
				HierarchySetting (other);
			}
			// On any non-Cube contact, this component stops and the particle count rises;
			// particleDestroy uses that count to remove the objects.
			enabled = false;
			GetComponent<particleDestroy>().DestroyCnt += 1;
		}
    }
	

	private void cloning(Collider other) {
		// The clone sits at the centre of mass: masses 1 and 3 give positionFactor 0.75, three
		// quarters of the way toward the heavier other body.
		positionFactor = otherBody.mass / (thisBody.mass + otherBody.mass);
		clone = Instantiate (union, Vector3.Lerp(transform.position, other.transform.position, positionFactor), Quaternion.Euler (0, 0, 90)) as GameObject;
	}
	private void cloneBodySetting() {
		thisMass = thisBody.mass;
		thisVelocity = thisBody.velocity;
		otherMass = otherBody.mass;
		otherVelocity = otherBody.velocity;
		
		
		cloneBody = clone.AddComponent<NewtonBody> ();
		cloneBody.mass = thisMass + otherMass;
		// Speed is total momentum divided by total mass, so mass 1 at 4 and mass 3 at rest give 1.
		cloneBody.initialForwardSpeed = (thisMass * thisVelocity + otherMass * otherVelocity) / cloneBody.mass;
		
		thisGroup.workFlag = false;
		otherGroup.workFlag = false;
		
		thisGroup.ListRemove (thisGroup.group);
		otherGroup.ListRemove (otherGroup.group);
	}
	private void cloneUnionColSetting() {
		cloneUnionCollision = clone.AddComponent<unionCollision> ();
		cloneUnionCollision.signalNum = signalNum;
		cloneUnionCollision.union = union;
		cloneUnionCollision.basicMass = basicMass;
		cloneUnionCollision.basicScale = basicScale;
	}
	private void cloneScaleSetting(Collider other) {
        // Scale grows with the square root of mass relative to basicMass: four times basicMass
        // gives twice basicScale.
        scaleFactor = Mathf.Sqrt(cloneBody.mass / basicMass)*basicScale;
		if (thisMass >= otherMass) {
			beforeScaleFactor = Mathf.Sqrt(thisMass/basicMass) * basicScale;
		} else if (thisMass < otherMass) {
			beforeScaleFactor = Mathf.Sqrt(otherMass/basicMass) * basicScale;
		}
		
		clone.GetComponent<UnionScaler>().targetScaleFactor = scaleFactor;
		// The clone starts at the larger part's size and is given the merged size as its
		// UnionScaler target.
		clone.transform.localScale = new Vector3 (beforeScaleFactor, beforeScaleFactor, beforeScaleFactor);
	}
	private void HierarchySetting(Collider other) {
		clone.transform.parent = planet.transform;
		transform.parent = clone.transform;
		other.transform.parent = clone.transform;

		if (GetComponent<UnionScaler> ()) {
			// The originals' targets are divided by the clone's scale, because they now scale
			// relative to their new parent.
			GetComponent<UnionScaler>().targetScaleFactor /= clone.transform.localScale.x;
		}
		if (other.GetComponent<UnionScaler> ()) {
			other.GetComponent<UnionScaler>().targetScaleFactor /= clone.transform.localScale.x;
		}
		
		clone.GetComponent<particleDestroy>().switchOn = true;
		clone.GetComponent<UnionScaler>().changeStart = true;
		
		
		// Tells positioning on both originals to slide into the clone's centre.
		GetComponent<positioning>().go = true;
		other.GetComponent<positioning>().go = true;
	}
}
