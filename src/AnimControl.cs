/*
 * Swaps which of two camera objects is active, and clears the Animator's collision flag.
 */
using UnityEngine;

public class AnimControl : MonoBehaviour {

    public GameObject cameraM;
    public GameObject camera2;

    public void CameraChange()
    {
        // An inactive main camera always leads to the else branch, whatever camera2's current
        // state.
        if(cameraM.activeSelf == true)
        {
            cameraM.SetActive(false);
            camera2.SetActive(true);
        }
        else
        {
            cameraM.SetActive(true);
            camera2.SetActive(false);
        }
    }

    public void collisionFalse()
    {
        this.GetComponent<Animator>().SetBool("collision", false);
    }

}
