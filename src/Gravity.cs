using UnityEngine;

/// <summary>
/// Switched on to start a lesson's motion: each physics step every body that TestListSystem
/// collected, unless it has collided, is pulled by every other body with g * m / r².
/// </summary>
public class Gravity : MonoBehaviour
{
	public static float timeFactor = 1;
	public float g = 0.01f;

	void FixedUpdate ()
	{
		float deltaTime = Time.fixedDeltaTime * timeFactor;
		foreach (NewtonBody body in TestListSystem.instance.bodies)
		{
			if (body.collisionFlag)
				continue;

			Vector3 acceleration = Vector3.zero;
			foreach (NewtonBody otherBody in TestListSystem.instance.bodies)
			{
				Vector3 direction = otherBody._transform.position - body._transform.position;
				if (body != otherBody && direction.sqrMagnitude != 0)
					acceleration += g * (direction.normalized * otherBody.mass) / direction.sqrMagnitude;
			}
			// Velocity first, then the position with the new velocity.
			body.velocity += acceleration * deltaTime;
			body._transform.position += body.velocity * deltaTime;
		}
	}
}
