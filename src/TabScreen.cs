/*
 * Waits five seconds after startup, then enables the attached TweenAlpha; Hide deactivates the
 * whole object.
 */
using UnityEngine;
using System.Collections;

public class TabScreen : MonoBehaviour
{
    IEnumerator Start()
    {        
        yield return new WaitForSeconds(5);
        GetComponent<TweenAlpha>().enabled = true;
    }
	
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
