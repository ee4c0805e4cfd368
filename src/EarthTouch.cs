/*
 * Lets the player switch on the center body's gravity by holding a press on the object named
 * PlanetCenter, after the start button is clicked. The center mass is zero at rest. A press sets
 * the mass from the satellite's distance, and releasing the button sets it back to zero and hides
 * the effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class EarthTouch : MonoBehaviour {

	public GameObject center;
	public NewtonBody satelite;
	private NewtonBody body;

	public GameObject gravity_effect;

	public Button buttonStart;
	public bool isClick;
	public bool StartChk;
	Ray ray;
	private RaycastHit hitObj = new RaycastHit();

	private float distance;

	void Start () {
		body = GetComponent<NewtonBody>();
		isClick = false;

		StartChk = false;

		satelite.initialForwardSpeed = 
			new Vector3(0.0f, 0.0f,1.0f);

		center.GetComponent<NewtonBody>().mass = 0.0f;

		// This is the squared distance in the x–z plane, with no square root.
		distance = (center.transform.position.x - satelite.transform.position.x)
			*(center.transform.position.x - satelite.transform.position.x)
		          + (center.transform.position.z - satelite.transform.position.z)*
				(center.transform.position.z - satelite.transform.position.z);

		buttonStart.onClick.AddListener(() => {
			StartChk = true;
		});
	}
	

	void Update () {

		 distance = (center.transform.position.x - satelite.transform.position.x)
			*(center.transform.position.x - satelite.transform.position.x)
				+ (center.transform.position.z - satelite.transform.position.z)*
				(center.transform.position.z - satelite.transform.position.z);

		if(!StartChk)
			gravity_effect.SetActive(false);


		if(!isClick && Input.GetMouseButtonDown(0))
		{
		
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Physics.Raycast(ray , out hitObj);

			if (hitObj.transform != null && hitObj.transform.gameObject.name == "PlanetCenter" && StartChk){
				gravity_effect.SetActive(true);
				isClick = true;
				// Thresholds 50, 100 and 200 are about 7.1, 10 and 14.1 units. For example, dx 6
				// and dz 8 give 100, so the mass is 1000. Beyond 200 the mass stays 0, yet the
				// effect still shows.
				if(distance <= 50)
				{ center.GetComponent<NewtonBody>().mass = 500.0f;}
				else if(distance <= 100)
					center.GetComponent<NewtonBody>().mass = 1000.0f;
				else if (distance <= 200)
					center.GetComponent<NewtonBody>().mass = 2000.0f;
			}
		}

		if(isClick && Input.GetMouseButtonUp(0))
		{
			gravity_effect.SetActive(false);
			center.GetComponent<NewtonBody>().mass = 0.0f;
			isClick = false;

		}
	}
}
