/*
 * Clicking the oil spot in an active, unpaused module spends the held oil and unlocks the handle.
 */
using UnityEngine;

public class PistonOil : MonoBehaviour {

    public PistonHandle handle;

    private void OnMouseDown()
    {
        if (Time.timeScale != 0 && GetComponentInParent<Module>().active)
        {

            FindObjectOfType<BucketOil>().oilUsed();
            handle.canHandle = true;

        }
    }
}
