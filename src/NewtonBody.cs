/*
 * Holds per-body motion data: velocity starts from initialForwardSpeed, and a trigger overlap with
 * another NewtonBody sets collisionFlag on both.
 */
using UnityEngine;

[RequireComponent(typeof(Transform))]
public class NewtonBody : MonoBehaviour
{
	public Transform _transform;
	public bool collisionFlag = false;
	public float mass = 1.0f;
	public Vector3 velocity = Vector3.zero;
	public Vector3 initialForwardSpeed = Vector3.zero;

	void Awake()
	{
		_transform = GetComponent<Transform> ();
	}

	void Start()
	{
		velocity = initialForwardSpeed;
	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.GetComponent<NewtonBody> ()) 
		{
			// Both bodies are flagged, so either one's trigger marks the pair.
			collisionFlag = true;
			collision.GetComponent<NewtonBody>().collisionFlag = true;
		}
	}
}
