/*
 * Once enabled by SteamPistonModule, one click plays a sound, marks the Module valid and disables
 * the handle again.
 */
using UnityEngine;

public class SteamPistonHandle : MonoBehaviour {
    

    public bool canHandle;



    private void OnMouseDown()
    {
        if (canHandle && Time.timeScale != 0)
        {

            GetComponent<AudioSource>().Play();

            GetComponentInParent<Module>().valid = true;
            canHandle = false;
            
        }
    }
}
