/*
 * Lever that sends its colour character to the parent Lever_ColorManager when clicked on an active
 * module during play.
 */
using UnityEngine;
using UnityEngine.UI;


public class Lever_Click : MonoBehaviour
{
    public char color;

    void OnMouseDown()
    {
        if (Time.timeScale != 0 && GetComponentInParent<Module>().active)
        {
            GetComponentInParent<Lever_ColorManager>().Add(color);
        }
    }
}
