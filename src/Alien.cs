/*
 * Hands off to the panel when an object named Satellite enters this trigger.
 */
using UnityEngine;
using System.Collections;

public class Alien : MonoBehaviour {

    public UFOAnimCon panel;
    public Gravity gravity;

	// Use this for initialization
	void Start ()
    {
	
	}

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Satellite")
        {
            TouchStart.instance.state++;
            StartCoroutine(timer1());
        }
    }

    IEnumerator timer1()
    {
        // Gravity stops at once, while Gogo and hiding wait 0.1 seconds; hiding comes last because
        // deactivating the object stops its coroutines.
        gravity.enabled = false;
        yield return new WaitForSeconds(0.1f);

        panel.Gogo();

        this.gameObject.SetActive(false);
    }
}
