/*
 * Works like the furnace with a third ingredient: the water, coal and oil spots each need the
 * matching clickType, and static flags shared by every instance collect the ingredients in any
 * order. When all three are in, the flags clear and the handle is enabled. The Module turns valid
 * only when the handle is clicked.
 */
using UnityEngine;

public class SteamPistonModule : MonoBehaviour {
    [Header("0 for water, 1 for coal, 2 for oil")]
    public int type;

    private int clickType;
    private static bool waterOk;
    private static bool coalOk;
    private static bool oilOk;
    public SteamPistonHandle handle;

    private void OnMouseDown()
    {
        if (Time.timeScale != 0 && clickType == type && GetComponentInParent<Module>().active)
        {
            if (type == 0)
            {
                waterOk = true;
                FindObjectOfType<BucketWater>().waterUsed();
            }
            else if (type == 1)
            {
                coalOk = true;
                FindObjectOfType<CoalModule_Bucket>().coalUsed();
            }
            else if (type == 2)
            {
                oilOk = true;
                FindObjectOfType<BucketOil>().oilUsed();
            }

            if (waterOk && coalOk && oilOk)
            {
                coalOk = false;
                waterOk = false;
                oilOk = false;
                handle.canHandle = true;
            }
        }
    }

    public void setClickType(int x)
    {
        clickType = x;
    }

    /// <summary>
    /// Clears progress shared by every instance, not just this one.
    /// </summary>
    public void restartBoolOk()
    {
        waterOk = false;
        coalOk = false;
        oilOk = false;
    }
}
