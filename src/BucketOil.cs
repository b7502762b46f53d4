/*
 * The first click picks up the oil bucket: it swaps the cursor and, through
 * LevelManager.inactivate(2), leaves only the piston modules active. The next click, or an oilUsed
 * call from LevelManager, puts it down again. LevelManager clears active on the other buckets
 * while this one is held.
 */
using UnityEngine;
using UnityEngine.UI;


public class BucketOil : MonoBehaviour
{
    public Module pistonModule;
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
            // Each click alternates between picking up and putting down.
            inHand = !inHand;
            if (inHand)
            {
                FindObjectOfType<LevelManager>().inactivate(2);
                Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
                SteamPistonModule[] steamPistonList = steamPiston.GetComponentsInChildren<SteamPistonModule>();
                foreach (SteamPistonModule sp in steamPistonList)
                {
                    // Pistons get click type 2 from the oil bucket, 0 from the water bucket and 1
                    // from the coal bucket.
                    sp.setClickType(2);
                }
                GetComponent<AudioSource>().clip = water1;
                GetComponent<AudioSource>().Play();
            }
            else
            {
               
                oilUsed();
            }
   
        }
    }

    public void oilUsed()
    {
        // Passing null restores the default system cursor.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        inHand = false;
        // Undoes inactivate(2): the bucket stations go off, every other module becomes active
        // again, and the other buckets are re-enabled.
        FindObjectOfType<LevelManager>().activateElements(2);
        GetComponent<AudioSource>().clip = water2;
        GetComponent<AudioSource>().Play();

    }
}
