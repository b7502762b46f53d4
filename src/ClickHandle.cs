/*
 * Handles clicks while the game is unpaused and the parent Module is active: allowed clicks
 * validate the module, others record a fault.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClickHandle : MonoBehaviour
{
    public bool canClick;

    private void OnMouseDown()
    {
        // A zero timeScale means paused, so clicks are ignored then.
        if (Time.timeScale != 0 && GetComponentInParent<Transform>().GetComponentInParent<Module>().active)
        {
            if (canClick)
            {
                GetComponentInParent<Transform>().GetComponentInParent<Module>().valid = true;
                GetComponent<AudioSource>().Play();
            }
            else
            {
                FindObjectOfType<LevelManager>().addFault();
                GetComponentInParent<Transform>().GetComponentInParent<Module>().restartSlider();
            }
            // Runs after either branch, so the ValveModule restarts on every accepted click.
            GetComponentInParent<Transform>().GetComponentInParent<ValveModule>().restart();
        }
    }
}
