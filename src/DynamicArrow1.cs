/*
 * Drives a draggable arrow. The player clicks its sphere and drags to aim. On release the arrow
 * either snaps to one of six hexagon targets or, in dodecagon mode, to a marker, then plays a
 * ripple and travels in a straight line. Update only latches the press; FixedUpdate does aiming,
 * bend wobble, release timing and motion, and calls release when the button is let go. movePoint
 * is the shared aim point, written here from dotArrow's direction and speed. lookDirect, rebuilt
 * on release, is both the bend reference and the travel direction. stopClick must be called from
 * outside to halt travel and accept a new click.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicArrow1 : MonoBehaviour
{
	public MegaBend bend;
	public MegaRipple ripple;
	public SpriteRenderer head;
	public Transform position;
	public Transform movePoint;
	public Transform arrowPoint;
	public Transform lookPoint;
	public dotArrow dotArrow;
	public SphereCollider sphere;
	public Dy_third third;
	public Dy_fourth fourth;
	public bool releaseSet = false;
	public bool go = false;
	public bool clickOn = true;
	public bool stickOn = false;		
	public bool dodecagon = false;
	public bool click = false;
	public bool isCorect = true;
	
	public Vector3 direction;
	public Vector3 lookDirect;
	private Vector3 presentDirect;
	
	public float angle;		
	public float speed = 0.4f;
	private float Factor = 0;
	private float Factor2 = 0;
	private bool relAnim = false;
	
	public bool stick = false;
	public GameObject hexa1,hexa2,hexa3,hexa4,hexa5,hexa6;
	
	private Vector2 mousePos;
	private bool mouseDown = false;
	
	
	private float currentHeight;
	private float currentWidth;
	
	private float widthRange;
	private float heightRange;
	
	// Use this for initialization
	void Start ()
	{	
		lookDirect = movePoint.position - position.position;
		direction = lookDirect.normalized;
		
		releaseSet = false;		
		isCorect = true;
		
		currentHeight = Screen.height;
		currentWidth = Screen.width;
		
		heightRange = currentHeight * 0.1f;
		widthRange = currentWidth * 0.1f;
	}
	
	// The button-down lasts one frame, which may run no physics step; Update keeps it for the next.
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
			mouseDown = true;
	}
	
	void FixedUpdate ()
	{	
		// The latched press is consumed even when the tutorial return below fires, so a press made
		// then is lost.
		bool pressed = mouseDown;
		mouseDown = false;
		presentDirect = movePoint.position - position.position;
		angle = Vector3.Angle(lookDirect, presentDirect);
		
		// 튜토리얼 팁 버튼 예외.
		if(NGUI_ButtonNext.instance.state == 2 && TutorialPanel.instance.isTutorialActive)
		{
			// This return also freezes the wobble, the release timer and the go movement while
			// that tutorial condition holds.
			return;
		}
		
		if(stickOn)
		{
			// Snapping needs movePoint at least 1.7 local units out, 55–65 degrees from
			// lookDirect, and on the side Cross(up, lookDirect) points to (+x when lookDirect is
			// +z).
			if(movePoint.localPosition.magnitude>=1.7 && angle>=55 && angle<=65 && Vector3.Angle(Vector3.Cross(Vector3.up,lookDirect),presentDirect)<=90)
				stick = true;
			else
				stick = false;
		}
		else
			stick = false;
		
		if(stick)
		{ 
			switch (third.state) 
			{
			case 1:
				position.LookAt(hexa1.transform);
				break;
			case 2:
				position.LookAt(hexa2.transform);
				break;
			case 3:
				position.LookAt(hexa3.transform);
				break;
			case 4:
				position.LookAt(hexa4.transform);
				break;
			case 5:
				position.LookAt(hexa5.transform);
				break;
			case 6:
				position.LookAt(hexa6.transform);
				break;
			default:
				break;
			}
			
			bend.angle = 0;
		}
		else
		{
			position.LookAt(lookPoint);
			// The sign flips the bend by side, so both sides bend away. Example: 30 degrees on the
			// far side becomes 51.
			if(Vector3.Angle(Vector3.Cross(Vector3.up,lookDirect),presentDirect)>90)
				angle *= 1.7f;
			else
				angle *= -1.7f;
			// Factor gains 80 per second; at a 0.02 s step bend is 51.85 for four steps, then
			// 50.15 for three, before Factor passes 10 and resets.
			if(Factor >= 0 && Factor < 5)
				bend.angle = angle + angle /60;
			else if(Factor>=5)
				bend.angle = angle - angle /60;		
			
			Factor += Time.fixedDeltaTime * 80;
			
			
			if(Factor > 10)
				Factor = 0;	
		}
		
		if(relAnim)
		{			
			// Factor2 gains 8 per second, so after release the ripple runs about 0.14 s at a 0.02
			// s step before go starts.
			Factor2 += Time.fixedDeltaTime * 8;
			if(Factor2 >= 1)
			{				
				relAnim = false;
				Factor2 = 0;
				ripple.ModEnabled = false;
				go = true;
			}			
		}
		
		if(clickOn)
		{
			if(!dodecagon && !click && pressed)
			{
				Ray ray;
				RaycastHit hitObj;
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray , out hitObj);
				// When the ray misses, hitObj keeps a null transform, which this check rejects.
				if(hitObj.transform && hitObj.transform == sphere.transform)
					click = true;
			}
			else if(!dodecagon && click && !Input.GetMouseButton(0))
			{
				click = false;
				release();
			}
			
			if(dodecagon || click)
			{
				// The mouse is projected 14 units from the camera along its ray.
				if(click) arrowPoint.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,14));
				// Example: both directions aligned and both speeds 0.4 put movePoint 4 units ahead
				// of the origin.
				movePoint.position = position.position + (dotArrow.direction.normalized * dotArrow.speed + direction.normalized * speed) * 5;
				// Zeroing local y keeps movePoint in its parent's horizontal plane.
				movePoint.localPosition = new Vector3(movePoint.localPosition.x, 0, movePoint.localPosition.z);
			}
		}
		
		if(!click) head.color = new Color(1,1,1,0);
		else head.color = new Color(1,1,1,1);
		// Dodecagon mode keeps the head visible without a click, overriding the two lines above.
		if(dodecagon && clickOn) head.color = new Color(1,1,1,1);		
		
		// Travel is per physics step: speed 0.4 is 20 units per second at 0.02 s.
		if(go) transform.position += direction * speed;
	}
	
	public void release()
	{
		if(stick)
		{
			switch (third.state) 
			{
			case 1:
				// The x and z come from the hexagon, but movePoint keeps its own height.
				movePoint.transform.position = new Vector3(hexa1.transform.position.x, movePoint.transform.position.y,hexa1.transform.position.z);
				break;
			case 2:
				movePoint.transform.position = new Vector3(hexa2.transform.position.x, movePoint.transform.position.y,hexa2.transform.position.z);
				break;
			case 3:
				movePoint.transform.position = new Vector3(hexa3.transform.position.x, movePoint.transform.position.y,hexa3.transform.position.z);
				break;
			case 4:
				movePoint.transform.position = new Vector3(hexa4.transform.position.x, movePoint.transform.position.y,hexa4.transform.position.z);
				break;
			case 5:
				movePoint.transform.position = new Vector3(hexa5.transform.position.x, movePoint.transform.position.y,hexa5.transform.position.z);
				break;
			case 6:
				movePoint.transform.position = new Vector3(hexa6.transform.position.x, movePoint.transform.position.y,hexa6.transform.position.z);
				break;
			default:
				break;
			}
			
			position.LookAt(movePoint);
			lookDirect = movePoint.position - position.position;
			
			
		}
		else
		{
			isCorect = false;
			
			if(dodecagon)
				movePoint.position = fourth.dodeMarker[fourth.state].position;
			

			 
			position.LookAt(movePoint);
			lookDirect = movePoint.position - position.position;
			
			
		}
		bend.angle = 0;
		// The new direction feeds the go movement; clickOn false blocks input until stopClick.
		direction = lookDirect.normalized;
		ripple.ModEnabled = true;
		relAnim = true;
		clickOn = false;
	}
	
	/// <summary>
	/// isCorect and lookDirect are left as they are.
	/// </summary>
	public void stopClick()
	{
		go = false;
		clickOn = true;
	}
}
