/*
 * Vertical pull lever that moves only along y. Bringing it within 0.1 of endingPoint's height
 * counts one pull: it plays the lever animation and sound and snaps back to startingPoint. After
 * nbToWin pulls the parent Module is marked valid and the count starts over.
 */
using UnityEngine;

public class Handle_Drag : MonoBehaviour
{

    private float distance;
    private Ray ray;
    private Vector3 rayPoint;
    public bool isDraggable;

    [Header("number of times handle down to win")] public int nbToWin;
    public GameObject endingPoint;
    public GameObject startingPoint;
    /// <summary>
    /// Cached in Start, so moving endingPoint later does not shift the target.
    /// </summary>
    private float maxY;
    private int count;
    public Animator handleAnimation; 
    public Animator steamAnimation;
    // Use this for initialization
    void Start()
    {
        count = 0;
        isDraggable = true;
        maxY = endingPoint.transform.position.y;
    }


    // Update is called once per frame
    void Update()
    {
        // Outside the band from startingPoint down to 0.2 below endingPoint, the handle jumps back
        // to the start height, with z set to 0.
        if (transform.position.y > startingPoint.transform.position.y || transform.position.y < endingPoint.transform.position.y - 0.2)
        {
            transform.position = new Vector3(transform.position.x, startingPoint.transform.position.y, 0);
        }
    }

    void OnMouseDown()
    {
        // The stored camera distance lets OnMouseDrag project the mouse to the handle's depth.
        // Dragging is re-enabled only by a fresh press on an active module.
        if (GetComponentInParent<Module>().active)
        {

            //distance
            distance = Vector3.Distance(transform.position, Camera.main.transform.position);
            isDraggable = true;
        }
    }
    void OnMouseUp()
    {
        transform.position = startingPoint.transform.position;
    }

    void OnMouseDrag()
    {
        if (Time.timeScale != 0)
        {
            if (isDraggable)
            {
                // While the "handle" animation plays on layer 0, mouse movement is ignored.
                if (!handleAnimation.GetCurrentAnimatorStateInfo(0).IsName("handle"))
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    rayPoint = ray.GetPoint(distance);
                    transform.position = new Vector3(transform.position.x, rayPoint.y, 0);
                }
            }

            // For example, with maxY = -2 a pull counts when y is strictly between -2.1 and -1.9.
            if (transform.position.y > maxY - 0.1)
            {
                if (transform.position.y < maxY + 0.1)
                {
                    count++;
                    handleAnimation.Play("handle");
                    transform.position = startingPoint.transform.position;
                    // Stops movement until the next press, so one press gives at most one pull.
                    isDraggable = false;
                    GetComponent<AudioSource>().Play();
                    if (count == nbToWin)
                    {
                        steamAnimation.Play("steam_spreading");
                        count = 0;
                        gameObject.GetComponentInParent<Module>().valid = true;

                    }
                }
            }
        }
    }

    public void restart()
    {
        count = 0;
    }
}
