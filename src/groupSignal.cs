/*
 * Puts this body into group 0 (the inner square) or group 1 (the outer ring) by its x and z
 * position, and keeps ObjectListSystem's lists in step. It rechecks every fifth physics step while
 * workFlag is set. Going past the outer bounds sets DestroyFlag, which particleDestroy acts on.
 */
using UnityEngine;

public class groupSignal : MonoBehaviour {
	public const float verL = 60f;
	public const float ver = 15f;
	public const float horL = 60f;
	public const float hor = 15f;
	public int group;
	public int beforeGroup;
	public Transform thisT;
	public int coorZ, coorX;
	public bool workFlag = true, DestroyFlag = false;
	
	private int cnt = 0;

	/// <summary>
	/// The group is found in Awake so that Start adds the body to the right list;
	/// ObjectListSystem's lists must exist by then.
	/// </summary>
	void Awake(){
		thisT = transform;
		WhereAmI ();
		beforeGroup = group;
	}


	void Start(){
		ListAdd (group);
	}

	void FixedUpdate () {
		if(workFlag){
			cnt++;
			// Position is rechecked only every fifth FixedUpdate, and the lists change only when
			// the group actually differs.
			if (cnt == 5){
				cnt = 0;
				WhereAmI();
				if(beforeGroup != group){
					ListRemove (beforeGroup);
					ListAdd (group);
				}
				beforeGroup = group;
			}
		}
	}
	
	void WhereAmI(){
		// Beyond 60 on either axis, the object is flagged for destruction and its group stays as
		// it was.
		if (thisT.position.x < -verL || thisT.position.x > horL || thisT.position.z > verL || thisT.position.z < -horL) {
			DestroyFlag = true;
		}else if (thisT.position.x >= -verL && thisT.position.x < -ver || thisT.position.x > ver && thisT.position.x <= horL || 
		    thisT.position.z > ver && thisT.position.z <= verL || thisT.position.z >= -verL && thisT.position.z < -ver) {
			// Outer ring: more than 15 from the centre on at least one axis, but within 60.
			group = 1;
		}else if(thisT.position.x >= -ver && thisT.position.x < ver && thisT.position.z > -ver && thisT.position.z < ver){
			// Points on some edges, such as x = 15, match neither branch and keep their previous
			// group.
			group = 0;
		}
	}

	public void ListAdd(int index){
		switch (index) {
		case 0 :
			ObjectListSystem.instance.bodies [0].Add (GetComponent<NewtonBody> ());
			break;
		case 1 :
			ObjectListSystem.instance.bodies [1].Add (GetComponent<NewtonBody> ());
			break;
		}
		// Group 0's total mass is recomputed after every change, so CenterMass stays current.
		ObjectListSystem.CenterOfMass ();
	}
	
	public void ListRemove(int index){
		switch (index) {
		case 0 :
			ObjectListSystem.instance.bodies [0].Remove (GetComponent<NewtonBody> ());
			break;
		case 1 :
			ObjectListSystem.instance.bodies [1].Remove (GetComponent<NewtonBody> ());
			break;
		}
		ObjectListSystem.CenterOfMass ();
	}

	public void RemoveSelf(){
		ListRemove (group);
	}
}
