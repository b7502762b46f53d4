/*
 * Clickable pattern that submits its number to the parent DistributorManager while the game is
 * unpaused and the module is active.
 */
using UnityEngine;

public class DistributorPattern : MonoBehaviour
{
    public int number;

    void OnMouseDown()
    {
        if (Time.timeScale != 0 && GetComponentInParent<Module>().active)
        {
            GetComponentInParent<DistributorManager>().validate(number);
        }
    }
}
