/*
 * On the first frame the fixed planet reports a collision, places this object at the impact point
 * between the two planets and starts the colour tweens; done blocks repeats until StateSystem_2
 * clears it.
 */
using UnityEngine;

public class CollisionPosition : MonoBehaviour {
	public NewtonBody PlanetFixed;
	public NewtonBody PlanetMass;
	public bool done;

	public TweenColor Mass;
	public TweenColor rim;
	public TweenColor overlay;
	public TweenColor fixedE;
	private Vector3 FixedPosi;
	private Vector3 MassPosi;
	private float FixedScale;
	private float MassScale;
	public ParticleSystem frag;

	void Update(){
		if (PlanetFixed.collisionFlag == true && !done) {
			FixedPosi = PlanetFixed.transform.position;
			MassPosi = PlanetMass.transform.position;
			FixedScale = PlanetFixed.transform.localScale.x;
			MassScale = PlanetMass.transform.localScale.x;

			 // t is the fixed planet's share of both scales: scales 3 and 1 give 0.75, three
			 // quarters of the way toward the mass planet.
			 transform.position = Vector3.Lerp(FixedPosi , MassPosi, FixedScale / (FixedScale + MassScale));
			transform.position += new Vector3 (-2.0f, 0.3f, 0);
			frag.emissionRate = (MassScale - 2)* 1.0f;
			Mass.enabled = true;
			rim.enabled = true;
			overlay.enabled = true;
			fixedE.enabled = true;
			done = true;
		}
	}
}
