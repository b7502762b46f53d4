/*
 * Works like the oil bucket but with inactivate(1): while held, only SteamFurnaceModule and
 * SteamPistonModule stay active and the cursor changes. Clicking again drops the bucket.
 * LevelManager also drops it through waterUsed when time runs out or the fault limit is reached.
 */
using UnityEngine;
using UnityEngine.UI;


public class BucketWater : MonoBehaviour
{
    public Module steamFurnace;
    public Module steamPiston;
    public Texture2D cursor;
    public bool active;
    public bool inHand;

    public AudioClip water1;
    public AudioClip water2;
    // Use this for initialization
    void Start()
    {
        active = true;
    }

    void OnMouseDown()
    {
        if (Time.timeScale != 0 && active)
        {
            inHand = !inHand;
            if (inHand)
            {
                FindObjectOfType<LevelManager>().inactivate(1);
                // Hotspot Vector2.zero puts the click point at the texture's top-left corner.
                // ForceSoftware makes Unity draw the cursor in software.
                Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
                SteamFurnace[] steamFurnaceList = steamFurnace.GetComponentsInChildren<SteamFurnace>();
                foreach (SteamFurnace sf in steamFurnaceList)
                {
                    // Furnaces get click type false from this bucket and true from the coal
                    // bucket.
                    sf.setClickType(false);
                }
                SteamPistonModule[] steamPistonList = steamPiston.GetComponentsInChildren<SteamPistonModule>();
                foreach (SteamPistonModule sp in steamPistonList)
                {
                    sp.setClickType(0);
                }
                GetComponent<AudioSource>().clip = water1;
                GetComponent<AudioSource>().Play();
            }
            else
            {
                waterUsed();
            }
   
        }
    }

    public void waterUsed()
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        inHand = false;
        FindObjectOfType<LevelManager>().activateElements(1);
        GetComponent<AudioSource>().clip = water2;
        GetComponent<AudioSource>().Play();

    }
}
