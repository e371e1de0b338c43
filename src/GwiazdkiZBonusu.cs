/*
 * Destroys this effect once elapsed time passes the main duration of the particle system, read at
 * Start.
 */
using UnityEngine;

public class GwiazdkiZBonusu : MonoBehaviour {

    float timer;
    float czasTrwania;

    private void Start()
    {
        var ma = GetComponent<ParticleSystem>().main;
        czasTrwania = ma.duration;
    }

    // Update is called once per frame
    void Update () {
        timer += Time.deltaTime;
        if(timer > czasTrwania)
        {
            Destroy(this.gameObject);
        }
	}
}
