/*
 * Keeps the object at its size for five seconds, then shrinks it every physics step and destroys
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZniszczonyOwoc : MonoBehaviour
{
    private bool start = false;
    private Vector3 startScale;
    private float timer = 1f;

    void Start()
    {
        startScale = transform.localScale;
        StartCoroutine(Starter());
    }

    
    void FixedUpdate()
    {
        if(start == true)
        {
            // The timer falls 1/1.5 per second, so with a start x scale of 1, x passes below 0.2
            // after about 1.2 seconds.
            timer -= Time.fixedDeltaTime / 1.5f;
            transform.localScale =  startScale * timer;

        }
        // Checked even before shrinking starts, so an object already below 0.2 is destroyed at
        // once.
        if(transform.localScale.x < 0.2f)
        {
            Destroy(gameObject);
        }    
    }


    IEnumerator Starter()
    {
        yield return new WaitForSeconds(5f);
        start = true;

    }
}
