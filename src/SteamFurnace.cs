/*
 * A furnace spot takes water or coal, but only while setClickType has set the matching kind. The
 * static ok flags are shared by all instances, so after one water click and one coal click, in
 * either order, the Module turns valid and both flags clear.
 */
using UnityEngine;

public class SteamFurnace : MonoBehaviour {
    [Header("0 for water, 1 for coal")]
    public bool type;

    private bool clickType;
    private static bool waterOk;
    private static bool coalOk;

    private void OnMouseDown()
    {
        if (Time.timeScale != 0 && clickType == type && GetComponentInParent<Module>().active)
        {
            if (!type)
            {
                waterOk = true;
                FindObjectOfType<BucketWater>().waterUsed();
            }
            else
            {
                coalOk = true;
                FindObjectOfType<CoalModule_Bucket>().coalUsed();
            }

            if (waterOk && coalOk)
            {
                GetComponentInParent<Module>().valid = true;
                coalOk = false;
                waterOk = false;
            }

        }
    }


    public void setClickType(bool b)
    {
        clickType = b;
    }

    public void restartBoolOk()
    {
        waterOk = false;
        coalOk = false;
    }

}
