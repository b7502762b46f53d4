/*
 * Lights or unlights one gear handle and makes the arrows beneath it clickable or not, so only the
 * lit handle's arrows accept clicks.
 */
using UnityEngine;

public class BeltGearHandle : MonoBehaviour
{

    public void restart()
    {
        GetComponent<Animator>().SetBool("isGreen", false);
        BeltGearArrow[] arrowList = GetComponentsInChildren<BeltGearArrow>();
        foreach (BeltGearArrow arrow in arrowList)
        {
            arrow.setClickable(false);
        }
    }

    public void beGreen()
    {
        GetComponent<Animator>().SetBool("isGreen", true);
        BeltGearArrow[] arrowList = GetComponentsInChildren<BeltGearArrow>();
        foreach (BeltGearArrow arrow in arrowList)
        {
            arrow.setClickable(true);
        }
    }
}
