/*
 * Records this object's successive distinct local positions in a nine-slot buffer, starting only
 * when local x is exactly 0. When the buffer is full and the position moves on, the buffer is
 * cleared. If the NewtonBody speed then exceeds 4, a collision is flagged and the object snaps to
 * core.obPosition[index].
 */
using UnityEngine;

public class PinPointTransform : MonoBehaviour {

	Vector3[] saveVector;
	int count;
	int size = 9; 
	public int index;
	public CoreColiision4 core;
	void Start () {
		saveVector = new Vector3[size];
	}
	
	void Update () {
		if (count == size - 1 && transform.localPosition != saveVector [size - 1]) {
			for (int i = 0; i < size; i++) {
				saveVector [i] = Vector3.zero;

			}
			count = 0;
			if(GetComponent<NewtonBody>().velocity.magnitude > 4f){
				print(GetComponent<NewtonBody>().velocity.magnitude);
				GetComponent<NewtonBody>().collisionFlag = true;
				gameObject.transform.localPosition = core.obPosition[index];

			}
		}
		if (count == 0) {
			
			if (transform.localPosition.x == 0) {
				saveVector [0] = transform.localPosition;
				count = 1; 
			}else{
			}
		}else if (transform.localPosition != saveVector [count-1] && count > 0) {
			// While core.keepFlag is set the buffer is emptied instead of recorded.
			if(core.keepFlag){
				for (int i = 0; i < size; i++) {
					saveVector [i] = Vector3.zero;

				}
				count = 0;
			}else{
										
				saveVector [count] = transform.localPosition;
				if (count < size) {
					count++;
				}
			}
		}

	}
}
