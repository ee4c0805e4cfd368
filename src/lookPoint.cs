/*
 * Moves this point to the arrow origin offset by lookDirect.
 */
using UnityEngine;

public class lookPoint : MonoBehaviour
{
	public DynamicArrow1 dyArrow;
	
	void FixedUpdate ()
	{
		transform.position = dyArrow.position.position + dyArrow.lookDirect;
	}
}
