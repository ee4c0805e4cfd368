/*
 * Aims at arrowPoint and publishes a direction and speed from fixedPoint that DynamicArrow1 reads.
 */
using UnityEngine;

public class dotArrow : MonoBehaviour
{
	public Transform arrowPoint;
	public Transform head;
	public Transform arrowPosi;
	public Transform fixedPoint;
	
	public Vector3 direction;

	public float speed = 0.4f;
	
	// Use this for initialization
	void Start ()
	{
				
	}
	
	// Update is called once per frame
	void Update ()
	{		
		transform.LookAt(arrowPoint);
		if(5.35f >= Vector3.Distance(fixedPoint.position, arrowPoint.position))
		{
			// The offset is zero or negative; beyond 5.35 units, arrowPosi keeps its last
			// position.
			arrowPosi.localPosition = new Vector3(0,0,Vector3.Distance(fixedPoint.position,arrowPoint.position) - 5.35f);
		}

		direction = (arrowPoint.position - fixedPoint.position).normalized;


		// 5.35 units gives 0.4, and 2.675 gives 0.2.
		speed = Vector3.Distance(fixedPoint.position,head.position);
		speed = speed *0.4f / 5.35f;
	}
}
