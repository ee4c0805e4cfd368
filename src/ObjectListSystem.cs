/*
 * Keeps one NewtonBody list per group, which groupSignal fills, and copies the sizes of groups 0
 * and 1 into static counters every frame. CenterPosition gives a group's mass-weighted centre and
 * aims the CenterMarker at it. CenterOfMass totals group 0's mass into CenterMass.
 */
using System.Collections.Generic;
using UnityEngine;


public class ObjectListSystem : MonoBehaviour {
	public List<NewtonBody>[] bodies;
	public int groupNum = 2;
	private static ObjectListSystem _instance;
	private static float _CenterMass;

	public static ObjectListSystem instance{
		get{return _instance;}
		set{_instance = value;}
	}

	public static float CenterMass{
		get{return _CenterMass;}
		set{_CenterMass = value;}
	}
	public static int g1;
	public static int g2;
	public static int count;
	
	public int g0P;
	public int g1P;
	public int countP;

	public static CenterMarkerMov CenterMarker;
	
	void Awake(){
		CenterMarker = GameObject.Find ("CenterMarker").GetComponent<CenterMarkerMov>();
		if(CenterMarker == null)Debug.Log ("npe");
		// Only the first instance becomes the singleton that the static methods use.
		if (_instance == null)
			_instance = this;
		
		bodies = new List<NewtonBody>[groupNum];
		for (int i = 0; i < groupNum; i++) {
			bodies[i] = new List<NewtonBody>();
		}
	}
	
	void Update() {
		// Update reads only groups 0 and 1, so groupNum must be at least 2.
		g1 = instance.bodies [0].Count;
		g2 = instance.bodies [1].Count;
		count = g1 + g2;
		
		g0P = g1;
		g1P = g2;
		countP = count;
	}

	public static Vector3 CenterPosition(int i){
		Vector3 result = Vector3.zero;
		float totalMass = 0;
		foreach (NewtonBody body in instance.bodies [i]) {
			result += body.mass * body._transform.position;
			totalMass += body.mass;
		}
		// An empty group returns zero before the division and leaves the marker alone; otherwise
		// masses 1 at x=0 and 3 at x=4 give x=3.
		if (instance.bodies [i].Count == 0) {
			return Vector3.zero;
		}
		result /= totalMass;
		if(CenterMarker == null)Debug.Log ("npe");
		CenterMarker.targetPosition = result;
		return result;
	}

	public static void CenterOfMass(){
		float cmOnlyMass = 0;
		foreach (NewtonBody body in instance.bodies [0]) {
			cmOnlyMass += body.mass;
		}
		CenterMass = cmOnlyMass;
	}

}
