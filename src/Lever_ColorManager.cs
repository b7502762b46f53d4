/*
 * Colour sequence puzzle: three random colours from R, G and B, repeats allowed, are shown on
 * children Color1 to Color3, and the levers must be clicked in that order. A wrong lever resets
 * progress, adds a fault and restarts the slider. The third right one marks the module valid and
 * deals a new sequence.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Lever_ColorManager : MonoBehaviour
{
    /// <summary>
    /// Index into colors of the next expected lever, from 0 to 2.
    /// </summary>
    private int count;
    private char[] colors;
    public Sprite[] spriteColors;

    public AudioClip handle;
    public AudioClip wheel;
  
    // Use this for initialization
    void Start()
    {
        restart();
        count = 0;
    }

    public void Add(char color)
    {
        // restart sets count back to 0 on the third match, so the index stays below 3. For
        // example, for R, R, B, clicking R then G fails at index 1 and the player starts again
        // from the first colour.
        if (colors[count] == color)
        {
            count++;
            GetComponent<AudioSource>().clip = handle;
            GetComponent<AudioSource>().Play();
            if (count >= 3)
            {
                GetComponent<AudioSource>().clip = wheel;
                GetComponent<AudioSource>().Play();
                GetComponent<Module>().valid = true;
                restart();
                count = 0;
            }
        }
        else
        {
            count = 0;
            FindObjectOfType<LevelManager>().addFault();
            GetComponent<Module>().restartSlider();
        }
    }

    public void restart()
    {
        count = 0;
        char[] charList = { 'R', 'G', 'B' };
        colors = new char[3];
        GameObject o;
        /*creation of pattern*/
        for (int i = 0; i < 3; i++)
        {
            // Integer Range(0, 3) gives 0, 1 or 2, an index into charList.
            int value = UnityEngine.Random.Range(0, 3);
            colors[i] = charList[value];
        }
        /*allocation of pattern*/
        for (int i = 0; i < 3; i++)
        {
            o = transform.FindChild("Color" + (i + 1)).gameObject;
            switch (colors[i])
            {
                case 'R':
                    o.gameObject.GetComponent<SpriteRenderer>().sprite = spriteColors[0];
                    break;
                case 'G':
                    o.gameObject.GetComponent<SpriteRenderer>().sprite = spriteColors[1];
                    break;
                case 'B':
                    o.gameObject.GetComponent<SpriteRenderer>().sprite = spriteColors[2];
                    break;
                default:
                    break;
            }
        }
    }
}
