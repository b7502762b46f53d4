/*
 * Runs a per-module countdown shown on a UI slider. Each frame the count drops by elapsed time,
 * and reaching zero adds a fault, refills the count and resets the puzzle component chosen by the
 * object's name. Other scripts set valid to refill the count on the next frame, which is how a
 * correct action is rewarded.
 */
using UnityEngine;
using UnityEngine.UI;


public class Module : MonoBehaviour
{
    public bool active;
    public float decreaseTime;
    [Header("Don't modify")]
    public float count;
    public bool valid;
    public Slider slider;


    void Start()
    {
        count = decreaseTime;
        slider.maxValue = decreaseTime;
        slider.minValue = 0;
        slider.value = decreaseTime;


        // Objects with these exact names start inactive. active is read by the click handlers, and
        // Update here does not consult it.
        if (this.name == "CoalModule" || this.name == "PistonModule" || this.name == "SteamFurnaceModule" || this.name == "SteamPistonModule")
        {
            this.active = false;
        }
        else
        {
            this.active = true;
        }

    }




    void Update()
    {

        count -= Time.deltaTime;
        slider.value = count;

        if (count <= 0)
        {
            count = decreaseTime;

            FindObjectOfType<LevelManager>().addFault();

            // Names not listed get only the fault and the refill.
            switch (this.name)
            {
                case "LeverModule":
                    this.GetComponent<Lever_ColorManager>().restart();
                    break;
                case "BeltGearModule":
                    this.GetComponent<BeltGearManager>().restart();
                    break;
                case "Manometer":
                    this.GetComponent<ManometerModule>().restart();
                    break;
                case "ValveModule":
                    this.GetComponent<ValveModule>().restart();
                    break;
            }


        }








        // valid is checked after the timeout test, so setting it does not prevent a fault once
        // count has reached zero.
        if (valid)
        {
            count = decreaseTime;
            valid = false;
        }

        if (count > decreaseTime)
        {
            count = decreaseTime;
        }
    }

    public void restartSlider()
    {
        count = decreaseTime;
        slider.value = count;
    }

    /// <summary>
    /// With decreaseTime 10 and s 2, the limit becomes 12, and both count and slider are refilled
    /// to 12.
    /// </summary>
    public void addMaxTime(float s)
    {
        decreaseTime += s;
        slider.maxValue += s;
        count = decreaseTime;
        slider.value = slider.maxValue;
    }
}
