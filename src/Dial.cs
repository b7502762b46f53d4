/*
 * Click handler for one manometer dial: it advances pointer number by one notch, wrapping from 7
 * back to 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class Dial : MonoBehaviour
{
    public int number;

    void OnMouseDown()
    {
        if (Time.timeScale != 0 && GetComponentInParent<Module>().active)
        {
            ManometerModule m = GetComponentInParent<ManometerModule>();
            m.changePointer(number, (m.pointers[number] + 1) % 8);
        }
    }

   
}
