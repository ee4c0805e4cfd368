/*
 * Spawns a fixed batch of particle copies across a 3-by-3 grid of spawn areas each time OnClick
 * runs, and starts the alarm on the first click only. OnClick picks the area and mass tier.
 * cloning instantiates the prefab at a random point in that area and increments particleNum.
 * cloneType then stamps the new copy with that number, its mass, a uniform scale and the shared
 * parent.
 */
using UnityEngine;

public class particleIsntantiateSystem : MonoBehaviour
{
    public GameObject particle;
    public GameObject parent;
    public int particleNum;
    public Vector3 position;
    public OrderControl oc;
    public Alarm alarm;

    /// <summary>
    /// Bounds of the spawn areas: the x bands are [-60,-23], [-23,23] and [23,60], the z bands are
    /// [-60,-14], [-14,14] and [14,60], and y always spans [-60,60].
    /// </summary>
    public const float verL = 60.0f;
    public const float ver = 23.0f;
    public const float horL = 60.0f;
    public const float hor = 14.0f;

    /// <summary>
    /// Mass and uniform scale of a single-unit particle; heavier tiers scale by the square root of
    /// their mass multiplier.
    /// </summary>
    public const float basicMass = 100;
    public const float basicScale = 0.2f;

    private GameObject clone;
    private int count;
    /// <summary>
    /// Guards the alarm so that repeated clicks spawn more particles without restarting it.
    /// </summary>
    private bool firstClick = true;


    public void OnClick()
    {
	if(firstClick){
	    firstClick = false;
	    alarm.StartAlarm ();
	}
	    
	// Area 5, the central cell, gets 40 unit particles here, which is why the loop below skips it.
	for (int i = 0; i < 40; i++)
	{
            clone = cloning(5);
            cloneType(clone, basicMass, basicScale);
	    count++;
	}
	Debug.Log ("40 end " + count);

	// Each of the other eight areas gets 18 unit, 7 double, 3 triple and 2 quadruple particles, 30
	// in all, so one click adds 40 + 8 × 30 = 280, and count keeps growing across clicks.
	for (int j = 1; j < 10; j++) {
	    if (j == 5) {
		continue;
	    }
	    for (int i = 0; i < 18; i++) {
		clone = cloning (j);
		cloneType (clone, basicMass, basicScale);
		count++;
	    }

	    for (int h = 0; h < 7; h++) {
		clone = cloning (j);
		// Mass 200 gives scale 0.2 × 1.414 ≈ 0.283; the quadruple tier gives mass 400 and scale
		// 0.4.
		cloneType (clone, basicMass * 2, basicScale * Mathf.Sqrt (2));
		count++;
	    }


	    for (int g = 0; g < 3; g++) {
		clone = cloning (j);
		cloneType (clone, basicMass * 3, basicScale * Mathf.Sqrt (3));
		count++;
	    }

	    for (int k = 0; k < 2; k++) {
		clone = cloning (j);
		cloneType (clone, basicMass * 4, basicScale * Mathf.Sqrt (4));
		count++;
	    }
	}
	Debug.Log (count);
    }

    /// <summary>
    /// Relies on particleNum having just been incremented by cloning, so the signal number and the
    /// name "p N" follow creation order, starting at 1.
    /// </summary>
    public void cloneType(GameObject clone, float mass, float scale){
	clone.GetComponent<unionCollision>().signalNum = particleNum;
	clone.GetComponent<NewtonBody>().mass = mass;
	clone.transform.localScale = new Vector3(scale, scale, scale);
	clone.transform.parent = parent.transform;
	clone.name = "p " + particleNum;
    }

    /// <summary>
    /// Areas are numbered row by row: area mod 3 picks the x band (1 left, 2 middle, 0 right), and
    /// rows 1-3, 4-6 and 7-9 pick the z band from low to high.
    /// </summary>
    public GameObject cloning(int area)
    {
        switch(area){
            case 1:
                particleNum++;
                return Instantiate(particle, 
                                        new Vector3(Random.Range(-horL, -ver), 
                                                    Random.Range(-verL, verL), 
                                                    Random.Range(-horL, -hor)),
                                Quaternion.identity) as GameObject;

            case 2:
                particleNum++;
                return Instantiate(particle, 
                                        new Vector3(Random.Range(-ver, ver), 
                                                    Random.Range(-verL, verL), 
                                                    Random.Range(-horL, -hor)),
                                Quaternion.identity) as GameObject;

            case 3:
                particleNum++;
                return Instantiate(particle, 
                            new Vector3(Random.Range(ver, verL), 
                                        Random.Range(-verL, verL), 
                                        Random.Range(-horL, -hor)),
                                    Quaternion.identity) as GameObject;

            case 4:
                particleNum++;
                return Instantiate(particle, 
                                        new Vector3(Random.Range(-horL, -ver), 
                                                    Random.Range(-verL, verL), 
                                                    Random.Range(-hor, hor)),
                                Quaternion.identity) as GameObject;

            case 5:
                particleNum++;
                return Instantiate(particle, 
                                        new Vector3(Random.Range(-ver, ver), 
                                                    Random.Range(-verL, verL), 
                                                    Random.Range(-hor, hor)),
                                Quaternion.identity) as GameObject;

            case 6:
                particleNum++;
                return Instantiate(particle, 
                            new Vector3(Random.Range(ver, verL), 
                                        Random.Range(-verL, verL), 
                                        Random.Range(-hor, hor)),
                                    Quaternion.identity) as GameObject;

            case 7:
                particleNum++;
                return Instantiate(particle, 
                                        new Vector3(Random.Range(-horL, -ver), 
                                                    Random.Range(-verL, verL), 
                                                    Random.Range(hor, horL)),
                                Quaternion.identity) as GameObject;

            case 8:
                particleNum++;
                return Instantiate(particle, 
                                        new Vector3(Random.Range(-ver, ver), 
                                                    Random.Range(-verL, verL), 
                                                    Random.Range(hor, horL)),
                                Quaternion.identity) as GameObject;

            case 9:
                particleNum++;
                return Instantiate(particle, 
                            new Vector3(Random.Range(ver, verL), 
                                        Random.Range(-verL, verL), 
                                        Random.Range(hor, horL)),
                                    Quaternion.identity) as GameObject;

            // Any area outside 1 to 9 creates nothing and leaves particleNum unchanged.
            default:
                return null;
        }
    }

    
}
