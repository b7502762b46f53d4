/*
 * Loads scenes, pauses and resumes play by setting Time.timeScale, and quits on the Cancel button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagement : MonoBehaviour {
    public CanvasRenderer pauseScreen;

    void Update ()
    {
        if(Input.GetButtonDown("Cancel"))
        {
            Application.Quit();
        }
    }

    public void loadScene(string name)
    {
        SceneManager.LoadScene(name);
        // timeScale is global and survives a scene load, so a load started from the pause screen
        // would otherwise stay frozen at 0.
        Time.timeScale = 1;
    }


    public void pause()
    {
        
        // Any bucket still held is spent before pausing, so the player is not holding one when
        // play resumes.
        if(FindObjectOfType<BucketWater>().inHand == true)
        {
            FindObjectOfType<BucketWater>().waterUsed();
        }
        if (FindObjectOfType<BucketOil>().inHand == true)
        {
            FindObjectOfType<BucketOil>().oilUsed();
        }
        if (FindObjectOfType<CoalModule_Bucket>().inHand == true)
        {
            FindObjectOfType<CoalModule_Bucket>().coalUsed();
        }


        Time.timeScale = 0;
        pauseScreen.gameObject.SetActive(true);
    }

    public void unpause()
    {
        Time.timeScale = 1;
        pauseScreen.gameObject.SetActive(false);
    }
}
