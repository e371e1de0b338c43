/*
 * Drives the object named Celownik: while the left mouse button is held its collider is on and it
 * jumps to where a camera ray hits within 40 units; otherwise the collider is off, so it triggers
 * nothing.
 */
using UnityEngine;

public class Celownik : MonoBehaviour {

    GameObject celownik;

	void Start () {
        celownik = GameObject.Find("Celownik");
    }
	
	void FixedUpdate () {
        // Keeps the crosshair facing this object every physics step.
        celownik.transform.LookAt(this.transform);

        if(Input.GetMouseButton(0))
        {
            celownik.GetComponent<BoxCollider>().enabled = true;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 40))
            {
                celownik.GetComponent<Rigidbody>().position = hit.point;
            }
        }else
        {
            celownik.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
