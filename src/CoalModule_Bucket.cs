/*
 * Coal bucket. Picking it up calls inactivate(0), which leaves CoalModule, SteamFurnaceModule and
 * SteamPistonModule active, then swaps the cursor and sets the furnace and piston click types.
 * coalUsed puts it down, called by a second click, a click on the boiler, or LevelManager at
 * time-out or game over.
 */
using UnityEngine;
using UnityEngine.UI;


public class CoalModule_Bucket : MonoBehaviour
{
    public Module coalModule;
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
            // coalUsed must clear inHand when the boiler takes the coal. Otherwise the next click
            // here would count as a put-down instead of a pick-up.
            inHand = !inHand;
            if (inHand)
            {
                FindObjectOfType<LevelManager>().inactivate(0);
                Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
                SteamFurnace[] steamFurnaceList = steamFurnace.GetComponentsInChildren<SteamFurnace>();
                foreach (SteamFurnace sf in steamFurnaceList)
                {
                    sf.setClickType(true);
                }
                SteamPistonModule[] steamPistonList = steamPiston.GetComponentsInChildren<SteamPistonModule>();
                foreach (SteamPistonModule sp in steamPistonList)
                {
                    sp.setClickType(1);
                }
                GetComponent<AudioSource>().clip = water1;
                GetComponent<AudioSource>().Play();

            }
            else
            {
                coalUsed();
            }

        }
    }

    public void coalUsed()
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        inHand = false;
        FindObjectOfType<LevelManager>().activateElements(0);
        GetComponent<AudioSource>().clip = water2;
        GetComponent<AudioSource>().Play();

    }
}
