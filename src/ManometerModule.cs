/*
 * Three-dial pressure puzzle: each pointer holds a position from 0 to 7, set at random and stepped
 * by Dial clicks through changePointer. When all three reach 0, the module is marked valid and new
 * positions are drawn. In both methods, index 0 uses the big sprites, 1 the small ones and 2 the
 * medium ones.
 */
using System;
using UnityEngine;
public class ManometerModule : MonoBehaviour
{
    public int[] pointers;
    public SpriteRenderer pointer1;
    public SpriteRenderer pointer2;
    public SpriteRenderer pointer3;
    public Sprite[] smallPointersList;
    public Sprite[] mediumPointersList;
    public Sprite[]  bigPointersList;

    void Awake()
    {
        // Allocated before restart fills it. Each sprite list needs 8 entries, because Range(0, 8)
        // gives 0 to 7.
        pointers = new int[3];
        restart();
    }

    public void restart()
    {//restart 
        for (int i = 0; i < 3; i++)
        {
            int x = UnityEngine.Random.Range(0, 8);
            pointers[i] = x;
        }
        /*from number trough [0 .. 8[*/
        pointer1.sprite = bigPointersList[pointers[0]];
        pointer2.sprite = smallPointersList[pointers[1]];
        pointer3.sprite = mediumPointersList[pointers[2]];


    }


    public void changePointer(int index, int pos)
    {
        GetComponent<AudioSource>().Play();
        pointers[index] = pos;
        // Here the renderer is found by the child path Circle{index}/Pointer{index}, not through
        // pointer1 to pointer3.
        GameObject o = transform.FindChild("Circle" + index).FindChild("Pointer" + index).gameObject;
        switch (index)
        {
            case 0:
                o.GetComponent<SpriteRenderer>().sprite = bigPointersList[pos];
                break;
            case 1:
                o.GetComponent<SpriteRenderer>().sprite = smallPointersList[pos];
                break;
            case 2:
                o.GetComponent<SpriteRenderer>().sprite = mediumPointersList[pos];
                break;
            default:
                break;
        }
        // For example, with pointers 0, 0, 7, clicking dial 2 gives (7 + 1) % 8 = 0, so the module
        // becomes valid.
        if (pointers[0] == 0 && pointers[1] == 0 && pointers[2] == 0)
        {
            GetComponent<Module>().valid = true;
            restart();
        }
    }
}
