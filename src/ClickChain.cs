/*
 * A click on a valve chain in an active, unpaused module: if allowed, it plays a sound and marks
 * the module valid; otherwise it adds a fault and resets the slider. Either way the valve puzzle
 * rerolls.
 */
using UnityEngine;

public class ClickChain : MonoBehaviour
{
    public bool canClick;

    private void OnMouseDown()
    {
        if(Time.timeScale != 0 && this.GetComponentInParent<Transform>().GetComponentInParent<Module>().active)
        {

            if (canClick)
            {
                this.GetComponent<AudioSource>().Play();
                this.GetComponentInParent<Transform>().GetComponentInParent<Module>().valid = true;

            }
            else
            {
                FindObjectOfType<LevelManager>().addFault();
                this.GetComponentInParent<Transform>().GetComponentInParent<Module>().restartSlider();
            }

            this.GetComponentInParent<Transform>().GetComponentInParent<ValveModule>().restart();
        }
    }
    
}
