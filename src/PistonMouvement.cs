/*
 * Moves the piston down from start toward end at a speed that covers the full distance in the
 * parent Module's decreaseTime, so it tracks the countdown. Once it is below end, it jumps back to
 * start.
 */
using UnityEngine;

public class PistonMouvement : MonoBehaviour {

    public Transform start;
    public Transform end;

	void Start () {
	
	}
	
	void Update () {

        if (transform.position.y >= end.position.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * ((start.position.y - end.position.y) / GetComponentInParent<Module>().decreaseTime), transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, start.position.y, transform.position.z);
        }
        
        
	}

    public void restart()
    {
        transform.position = new Vector3(transform.position.x, start.position.y, transform.position.z);
    }
}
