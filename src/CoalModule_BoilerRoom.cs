/*
 * Boiler opening for coal. Its parent Module starts inactive; once active, a click marks the
 * module valid and puts the coal bucket down through coalUsed.
 */
using UnityEngine;

public class CoalModule_BoilerRoom : MonoBehaviour
{
    private Module moduleParent;
    // Use this for initialization
    void Start()
    {
        moduleParent = GetComponentInParent<Module>();
        moduleParent.active = false;
    }

    void OnMouseDown()
    {
        if (Time.timeScale != 0 && moduleParent.active)
        {
            moduleParent.valid = true;
            FindObjectOfType<CoalModule_Bucket>().coalUsed();
        }

    }
}
