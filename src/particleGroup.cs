/*
 * Spins three transforms at fixed degree rates and winds the rates to zero when EaseStop turns on.
 * Stop freezes everything, including the ease, and turning EaseStop off restores the full rates.
 */
using UnityEngine;

public class particleGroup : MonoBehaviour
{
	public Transform p1;
	public Transform p2;
	public Transform p3;

	public float v1 = 2;
	public float v2 = 4;
	public float v3 = 6;

	public bool Stop = false;
	public bool EaseStop = false;

	private float rV1;
	private float rV2;
	private float rV3;

	private bool beEaseStop;
	public float easeDelay = 0.5f;
	private bool easeStart = false;
	private float LerpFactor = 0;

	// Use this for initialization
	void Start ()
	{
		rV1 = v1;
		rV2 = v2;
		rV3 = v3;

		beEaseStop = EaseStop;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Stop)
			return;

		// The rates are degrees per second; p3 turns about both x and y.
		p1.localRotation = Quaternion.Euler(p1.localRotation.eulerAngles.x,p1.localRotation.eulerAngles.y- rV1*Time.deltaTime,p1.localRotation.eulerAngles.z);
		p2.localRotation = Quaternion.Euler(p2.localRotation.eulerAngles.x,p2.localRotation.eulerAngles.y- rV2*Time.deltaTime,p2.localRotation.eulerAngles.z);
		p3.localRotation = Quaternion.Euler(p3.localRotation.eulerAngles.x - rV3*Time.deltaTime,p3.localRotation.eulerAngles.y- rV3*Time.deltaTime,p3.localRotation.eulerAngles.z);

		// Comparing with last frame's value finds edges: a rising EaseStop starts the ease, and a
		// falling one resets it.
		if(!beEaseStop && EaseStop)
			easeStart = true;
		if(beEaseStop && !EaseStop)
		{
			rV1 = v1;
			rV2 = v2;
			rV3 = v3;
			
			easeStart = false;
			LerpFactor = 0;
		}

		if(easeStart)
		{
			rV1 = Mathf.Lerp(v1,0,LerpFactor);
			rV2 = Mathf.Lerp(v2,0,LerpFactor);
			rV3 = Mathf.Lerp(v3,0,LerpFactor);

			// Default 0.5 s: v2 drops from 4 to 2 halfway. Once past 1, the rates stay 0 until
			// EaseStop goes off.
			LerpFactor += 1/easeDelay * Time.deltaTime;
			if(LerpFactor >1)
			{
				easeStart = false;
				rV1 = rV2 = rV3 = 0;
				LerpFactor = 0;
			}
		}

		beEaseStop = EaseStop;
	}
}
