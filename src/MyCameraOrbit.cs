/*
 * Orbits the camera around target with mouse drag, one-finger drag and two-finger pinch zoom. Each
 * Update does nothing while a settings, script or menu panel is open. Otherwise it either applies
 * the drag angles or slowly auto-rotates. Yaw x and pitch y accumulate across frames and become a
 * rotation and a position at the current distance from target. The public rotY holds the latest
 * yaw.
 */
using UnityEngine;

public class MyCameraOrbit : MonoBehaviour {

    public Transform target;
    private float distance = 10.0f;
    public bool rotate = true;

    public float xSpeed = 2.5f;
    public float ySpeed = 1.2f;

    private float yMinLimit = -50;
    private float yMaxLimit = 50;

    private Vector2 prevPos = Vector2.zero;
    private Vector2 prevPos2 = Vector2.zero;

    private float x = 0;
    private float y = 0;

    private float k;

    public float rotY;

    private float prevDist, currentDist;
    private bool inTouch = false;
    private bool touchFlag = false;
    private bool firstTouched = false;

    private Vector2 angles;

    void Start()
    {
        // The angles start from the camera's current orientation, so the first orbit step does not
        // jump: yaw comes from the Y euler angle and pitch from the X euler angle.
        angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        // 두 타겟의 사이의 거리를 구한다.
        distance = Vector3.Distance(gameObject.transform.position, target.transform.position);

        // freezeRotation keeps physics from turning the camera against the orbit code.
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
	void Update () 
	{
        if (Setting.isOn || ScriptPanel.isOn || Menu.isOn == true)
        {
            return;
        }

        // Distance is measured again every frame, so a pinch zoom that moved the camera becomes
        // the new orbit radius.
        distance = Vector3.Distance(gameObject.transform.position, target.transform.position);
        if(firstTouched == false)
        {
        }
        if (target)
        {
            gameObject.transform.LookAt(target.transform);

            #region Mouse
            // Releasing the mouse ends the drag and skips the rest of this frame, including
            // auto-rotation.
            if (Input.GetMouseButtonUp(0))
            {
                inTouch = false;
                return;
            }
            if (Input.GetMouseButtonDown(0))
            {
                prevPos = Input.mousePosition;
                inTouch = true;
                firstTouched = true;
            }


            // Touch
            if (Input.touchCount == 2)  // 두 손가락 
            {
                // 첫번째 터치
                Touch touch_0 = Input.GetTouch(0);
                // 두번째 터치
                Touch touch_1 = Input.GetTouch(1);

                TouchPhase touchPhase_0 = touch_0.phase;
                TouchPhase touchPhase_1 = touch_1.phase;

                Debug.Log("touchCount = 2, Phase : " + touchPhase_0 + " : " + touchPhase_1 + " : " + touchFlag);
                // 사용자가 터치를 시작하면
                if (touchPhase_0 == TouchPhase.Began || touchPhase_1 == TouchPhase.Began ||
                    (touchPhase_0 == TouchPhase.Began && touchPhase_1 == TouchPhase.Began))
                {
                    // Any new finger resets the pinch baseline, so the zoom ratio restarts at 1.
                    prevPos = touch_0.position;
                    prevPos2 = touch_1.position;

                    prevDist = Vector2.Distance(prevPos, prevPos2);
                    currentDist = prevDist;

                    touchFlag = true;

                    firstTouched = true;
                }

                // 손을 땐 경우
                if (touchPhase_0 == TouchPhase.Ended || touchPhase_1 == TouchPhase.Ended)
                {
                    touchFlag = false;

					// When one finger lifts, prevPos takes the position of the finger that
					// remains.
					prevPos = (touchPhase_0 == TouchPhase.Ended) ? touch_1.position : touch_0.position;
                    return;
                }

                // 이동
                if (touchPhase_0 == TouchPhase.Moved || touchPhase_1 == TouchPhase.Moved)
                {  
                    currentDist = Vector2.Distance(touch_0.position, touch_1.position); // 처음 거리와 터치한 거리 구하기
                    // k is the old spread divided by the new one. Fingers spreading from 100 to
                    // 200 pixels give k = 0.5, which places the camera halfway between its
                    // position and the target. A k above 1 moves the camera away.
                    k = prevDist / currentDist;

                    float offsetx = k * gameObject.transform.position.x + (1 - k) * target.position.x;
                    float offsety = k * gameObject.transform.position.y + (1 - k) * target.position.y;
                    float offsetz = k * gameObject.transform.position.z + (1 - k) * target.position.z;

                    float camDistance = Vector3.Distance(new Vector3(offsetx, offsety, offsetz), target.transform.position);

                    // A zoomed position is kept only while its distance to the target stays
                    // between 10 and 100 units.
                    if ((camDistance > 10) && (camDistance < 100))
                    {
                        transform.position = new Vector3(offsetx, offsety, offsetz);
                    }
                }

                // The baseline moves every frame, so each frame zooms by the change since the
                // previous frame.
                if (currentDist != 0)
                    prevDist = currentDist;

                // With two fingers down, the frame ends here, so pinching never rotates.
                return; // dont anything (rotate).
            }
            else if(Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    inTouch = false;
                    touchFlag = false;
                    firstTouched = true;
                }

                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    prevPos = Input.GetTouch(0).position;
                    inTouch = true;
                    touchFlag = true;
                }

                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    Vector2 touchDeltaPos = Input.GetTouch(0).deltaPosition;

                    // The pixel delta is scaled by 0.001 times the speed: a 100-pixel horizontal
                    // move at xSpeed 2.5 adds 0.25 degrees of yaw.
                    x += touchDeltaPos.x * xSpeed * 0.001f;
                    y -= touchDeltaPos.y * ySpeed * 0.001f;
                }
            }

            if (inTouch)
            {
                // Mouse axes are read only when no touch set touchFlag; touch moves have already
                // changed x and y above.
                if (!touchFlag)
                {
                    x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                    y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
                }

                // Pitch is held between -50 and 50 degrees.
                y = ClampAngle(y, yMinLimit, yMaxLimit);

                Quaternion rotation = Quaternion.Euler(y, x, 0.0f);
                // The camera sits distance units behind the target, along the rotated forward
                // axis.
                Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

                rotY = x;

                transform.rotation = rotation;
                transform.position = position;
            }
            //회전
            else
            {
                if (rotate)
                {
                    // Without a drag, yaw drifts by 0.05 degrees per frame, so the drift speed
                    // follows the frame rate.
                    x -= 0.05f;
                    y = ClampAngle(y, yMinLimit, yMaxLimit);

                    Quaternion rotation = Quaternion.Euler(y, x, 0);
                    Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

                    rotY = x;
                    transform.rotation = rotation;
                    transform.position = position;
                }
            }
        }
        #endregion Mouse
	}

    public void disAble()
    {
        GetComponent<MyCameraOrbit>().enabled = false;
    }

    public void enAble()
    {
        GetComponent<MyCameraOrbit>().enabled = true;
    }

    /// <summary>
    /// Values beyond ±360 are shifted by one turn and then clamped. For example, 370 becomes 10 and
    /// stays 10 within -50 to 50.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }
}
