/*
 * At start, makes the box colliders of the first size objects ignore each other, visiting every
 * pair in both orders.
 */
using UnityEngine;

public class collisionIgnore : MonoBehaviour {

	public Transform[] objects;
	public int size;
	// Use this for initialization
	void Start () {
		for(int i=0; i<size; i++){
			for(int j=0; j<size; j++){
				if( i == j){
					continue;
				}
				Physics.IgnoreCollision(objects[i].GetComponent<BoxCollider>(), objects[j].GetComponent<BoxCollider>());
			}
		}
	}
}
