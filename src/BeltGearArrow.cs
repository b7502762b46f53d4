/*
 * A direction arrow that sends its direction to the BeltGearManager when clicked, but only while
 * its handle has lit it up.
 */
using UnityEngine;

public class BeltGearArrow : MonoBehaviour
{
    /// <summary>
    /// False is left and true is right, the bool that validate compares with the manager's answer.
    /// </summary>
    [Header("0 for left and 1 for right")] public bool leftOrRight;
    private bool isClickable;
    // Use this for initialization
    void Awake()
    {
        isClickable = false;
    }

    public void setClickable(bool b)
    {
        isClickable = b;
    }

    public bool getClickable()
    {
        return isClickable;
    }

    void OnMouseDown()
    {
        if (Time.timeScale != 0 && getClickable() && FindObjectOfType<BeltGearManager>().GetComponent<Module>().active)
        {
            FindObjectOfType<BeltGearManager>().validate(leftOrRight);
        }
    }

}
