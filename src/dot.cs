/*
 * Shows the dot only while the arrow is being aimed and the dot lies inside the sphere whose
 * diameter runs from fixedP to arrowPoint.
 */
using UnityEngine;

public class dot : MonoBehaviour
{
	public Transform fixedP;
	public Transform arrowPoint;
	public DynamicArrow1 dyArrow;

	void FixedUpdate(){
		Vector3 vecValue = fixedP.position - transform.position ;
		Vector3 vecValue2 = arrowPoint.position - transform.position;

		// A dot product that is not positive means the angle at the dot is 90 degrees or more.
		if(!(vecValue.x*vecValue2.x + vecValue.y*vecValue2.y + vecValue.z*vecValue2.z > 0) &&(dyArrow.click || dyArrow.dodecagon)&&
		   dyArrow.clickOn)
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		else
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);


		
		

	}
}
