using UnityEngine;

public class Background_Effect : MonoBehaviour
{
	public NewtonBody planet;
	public ParticleSystem Background;
	public ParticleSystem to_planet;
	bool StartChk;
	public GameObject trail;
	float gety;
	float basicZ;
	float spd_factor = 0.0004f; 
	
	// Use this for initialization
	void Start ()
	{
		StartChk = false;
		basicZ = transform.position.z;
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// StartChk is only ever false here, so the trail stays hidden.
		if (StartChk == false) {
			trail.SetActive (false);
		} else {
			trail.SetActive (true);
           
		}
	}
}
