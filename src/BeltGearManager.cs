/*
 * Deals a random belt puzzle: the arrow sprite shows a direction and one of gears 2 to 4 lights
 * up. validate checks the clicked arrow and deals a new puzzle after every attempt. A right answer
 * marks the module valid and spins the gears and steam. A wrong one adds a fault and restarts the
 * module's slider.
 */
using UnityEngine;

public class BeltGearManager : MonoBehaviour
{
    bool outValue;

    [Header("number of the circle (1-4) to trigger")] private int nbToTrigger;
    private bool answer;

    public Animator gear1anim;
    public Animator gear2anim;
    public Animator gear4anim;
    public Animator steam1;
    public Animator steam2;

    public SpriteRenderer arrow;
    public Sprite arrowLeft;
    public Sprite arrowRight;

    void Start()
    {
        restart();
    }

    public void restart()
    {
        outValue = (Random.value > 0.5f);
        if (outValue)
        {
            arrow.sprite = arrowRight;
        }
        else
        {
            arrow.sprite = arrowLeft;
        }
        // Integer Random.Range excludes its upper bound, so the gear is 2, 3 or 4.
        nbToTrigger = Random.Range(2, 5);
        // All handles are unlit first, so only the chosen one stays green.
        BeltGearHandle[] handles = FindObjectsOfType<BeltGearHandle>();
        foreach (BeltGearHandle h in handles)
        {
            h.restart();
        }
        GameObject handle = transform.FindChild("Gear" + nbToTrigger).FindChild("Handle" + nbToTrigger).gameObject;
        handle.GetComponent<BeltGearHandle>().beGreen();
        // Gear 2 turns against the arrow, while gears 3 and 4 follow it. For example, arrow right
        // (true) with gear 2 gives answer false, which is left.
        if (nbToTrigger == 2)
        {
            answer = !outValue;
        }
        else
        {
            answer = outValue;
        }
    }

    public void validate(bool val)
    {
        if (val == answer)
        {
            GetComponent<Module>().valid = true;
            gear1anim.Play("gear_spinning");
            gear2anim.Play("gear_spinning");
            gear4anim.Play("gear_spinning");
            steam1.Play("steam_spreading");
            steam2.Play("steam_spreading");
            GetComponent<AudioSource>().Play();

        }
        else
        {
            FindObjectOfType<LevelManager>().addFault();
            GetComponent<Module>().restartSlider();
        }
        restart();
    }
}
