/*
 * Lets the piston handle be pulled once after oil has been applied. A click while enabled marks
 * the Module valid, disables the handle, plays the steam animations and a sound, and resets the
 * piston's position.
 */
using UnityEngine;

public class PistonHandle : MonoBehaviour
{
    public bool canHandle;

    void Start()
    {
        canHandle = false;
    }



    private void OnMouseDown()
    {
        if (canHandle && Time.timeScale != 0)
        {

            GetComponentInParent<Module>().valid = true;
            canHandle = false;

            Animator[] anims = this.GetComponentsInChildren<Animator>();
            foreach (Animator anim in anims)
            {
                anim.Play("steam_spreading");
            }

            GetComponent<AudioSource>().Play();

            FindObjectOfType<PistonMouvement>().restart();
        }
    }
}
