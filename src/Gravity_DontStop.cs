using UnityEngine;

/// <summary>
/// Moves every active body each physics step with explicit Euler integration. Group 0 bodies
/// attract each other pairwise; bodies in other groups only feel the shared center mass.
/// </summary>
public class Gravity_DontStop : MonoBehaviour
{
    public float g = 0.01f;
    public float timeFactor = 1.0f;
    public int numOfBody;

    static Vector3 acceleration;
    static Vector3 direction;
    static float fixedDeltaTime;

    private NewtonBody maxMass;
    static Vector3 center;
    static Gravity_DontStop self;

    public Camera camera;

    private void Start()
    {
        Time.timeScale = 1f;
        
        self = this;
        NewtonSetup();
    }

    /// <summary>
    /// 중력 업데이트
    /// </summary>
    /// <remarks>
    /// 질량, 밀도로 크기가 발생하는 중력방식은 방식이 여러 종류라서
    /// 단순이 물리바디 질량에 비례하는 방식으로 구현했다.
    ///  물리 계산방식 F = ma이다
    /// 거리는 절대적인 것이고 xyz축에 평행하게 이동한 경우에도 크기가 같다.
    /// 방향은 날 향하고 있다
    /// </remarks>
    private void FixedUpdate()
    {
        // The center is read once per step, before any body moves, so every non-zero group pulls
        // toward the same point during this step.
        center = ObjectListSystem.CenterPosition(0);
        for (int i = 0; i < ObjectListSystem.instance.groupNum; i++)
        {
            foreach (NewtonBody body in ObjectListSystem.instance.bodies[i])
            {
                if (body.gameObject.activeInHierarchy)
                {
                    NewtonUpdate(body, i);
                }
            }
        }

        
    }

    static void NewtonSetup()
    {
        
        // The step is computed once at Start, so later changes to timeFactor or
        // Time.fixedDeltaTime do not affect it. Example: 0.02 * 2 = 0.04 per step.
        fixedDeltaTime = Time.fixedDeltaTime * self.timeFactor;
    }

    /// <summary>
    /// 지정한 바디의 중력 연산하기
    /// </summary>
    /// <param name="body">질량과 위치 등 중력연산을 하기위한 정보 획득</param>
    /// <param name="index">질량이 큰 천체가 들어있는 배열 번호(0번이 들어오면 모든 바디, 그 외는 중심점질량 천체에 가함</param>
    static void NewtonUpdate(NewtonBody body, int index)
    {
        acceleration = Vector3.zero;
            // Bodies with collisionFlag set are neither accelerated nor moved.
            if (body.collisionFlag == false)
            {
                if (index == 0)
                {
                    // Bodies are moved one after another, so later bodies see the already updated
                    // positions of earlier ones.
                    foreach (NewtonBody otherBody in ObjectListSystem.instance.bodies[index])
                    {
                        if (body == otherBody)
                        {
                            // nothing processing
                        }
                        else
                        {
                            direction = otherBody._transform.position - body._transform.position;
                            // Coincident bodies are skipped to avoid a division by zero.
                            if (direction.sqrMagnitude != 0 && otherBody.gameObject.activeInHierarchy)
                            {
                                // The magnitude is g * m / r². Example: g 0.01, m 100 and r 2 give
                                // 0.25.
                                acceleration += self.g * (direction.normalized * otherBody.mass) / direction.sqrMagnitude;
                            }
                        }
                    }
                }
                else
                {
                    direction = center - body._transform.position;
                    if (direction.sqrMagnitude != 0)
                    {
                        acceleration += self.g * (direction.normalized * ObjectListSystem.CenterMass) / direction.sqrMagnitude;
                    }
                }

                // Velocity is updated first, and the position then uses the new velocity.
                body.velocity += acceleration * fixedDeltaTime;
                body._transform.position += body.velocity * fixedDeltaTime;
            }
    }
}
