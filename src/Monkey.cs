/*
 * Every 15 to 24 seconds by default, an integer draw from minTime up to maxTime minus one,
 * optionally plays the child animation. Then, 3.5 s later, it throws a koks instance with force
 * sila toward a point 9 units above the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Monkey : MonoBehaviour {

    public GameObject koks;
    float timer;
    float czas;
    public float sila;
    public bool wychylacz = true;
    public int minTime = 15;
    public int maxTime = 25;
    

	// Use this for initialization
	void Start () {
        czas = Random.Range(minTime, maxTime);
    }
	
	void FixedUpdate () {
        timer += Time.deltaTime;
        if(timer >= czas)
        {
            // The timer restarts at once, so the next countdown runs during the wait.
            timer = 0f;
            if(wychylacz)
            {
                this.transform.GetChild(0).GetComponent<Animation>().Play();
            }

            StartCoroutine(WaitForAnimation());


            czas = Random.Range(minTime, maxTime);
        }
	}

    void ThrowKoks()
    {
        GameObject temp = Instantiate(koks, transform.position, Random.rotation);
        Vector3 force = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 9f, Camera.main.transform.position.z) - transform.position;
        
        temp.GetComponent<Rigidbody>().AddForce(force.normalized * sila);
    }

    IEnumerator WaitForAnimation()
    {
        yield return new WaitForSeconds(3.5f);
        ThrowKoks();
    }
}
