/*
 * Shows two coloured outputs from one of six ordered pairs of the three colours. The correct pick
 * is the DistributorPattern whose number equals the drawn case. Every attempt restarts the
 * module's slider and draws a new pair; only a wrong one adds a fault.
 */
using UnityEngine;

public class DistributorManager : MonoBehaviour
{
    public SpriteRenderer out1;
    public SpriteRenderer out2;
    private int answer;
    public Sprite[] colorList;


    void Start()
    {
        restart();
    }

    public void restart()
    {
        // Range(1, 7) yields 1 to 6, one per case. For example, 3 shows colorList[2] then
        // colorList[1], so pattern 3 is correct.
        int number = Random.Range(1, 7);
        switch (number)
        {
            case 1:
                out1.sprite = colorList[0];
                out2.sprite = colorList[1];
                break;
            case 2:
                out1.sprite = colorList[1];
                out2.sprite = colorList[0];
                break;
            case 3:
                out1.sprite = colorList[2];
                out2.sprite = colorList[1];
                break;
            case 4:
                out1.sprite = colorList[0];
                out2.sprite = colorList[2];
                break;
            case 5:
                out1.sprite = colorList[2];
                out2.sprite = colorList[0];
                break;
            case 6:
                out1.sprite = colorList[1];
                out2.sprite = colorList[2];
                break;
        }
        answer = number;
    }

    public void validate(int x)
    {
        if (x == answer)
        {
            GetComponent<Module>().valid = true;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            FindObjectOfType<LevelManager>().addFault();
        }
        GetComponent<Module>().restartSlider();

        restart();
    }
}
