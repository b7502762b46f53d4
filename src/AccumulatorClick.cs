/*
 * Fills its Module's count while the mouse is held on it, at strenght units per second, and plays
 * the steam sound and animation while pumping.
 */
using UnityEngine;

public class AccumulatorClick : MonoBehaviour
{

    private Module module;
    private bool canAccumul;
    public float strenght;

    void Start()
    {
        module = GetComponent<Module>();
    }

    void OnMouseDrag()
    {
        // OnMouseDrag keeps firing after the cursor leaves the collider, so canAccumul limits
        // filling to drags that stay over it. For example, strenght 2 held for 1.5 s adds 3.
        if (Time.timeScale != 0 && module.active && canAccumul)
        {
            module.count += Time.deltaTime * strenght;
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
            GetComponentInChildren<Animator>().Play("steam_spreading");
        }
    }

    void OnMouseExit()
    {
        canAccumul = false;
    }

    void OnMouseEnter()
    {
        canAccumul = true;
    }

}
