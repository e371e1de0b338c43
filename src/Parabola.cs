/*
 * Moves this object along -z at 8 units per second and sets its height from a parabola through
 * cel's z and the start z, peaking maxWysokosc above cel.
 */
using UnityEngine;

public class Parabola : MonoBehaviour {

    public float maxWysokosc;
    public Transform cel;
    float startPositionZ;

    void Start()
    {
        startPositionZ = transform.position.z;
    }

    void Update () {
        transform.position += -Vector3.forward * 8f * Time.deltaTime;
        transform.position = new Vector3(transform.position.x, ObliczY(cel.position.z, startPositionZ) + cel.transform.position.y, transform.position.z);
        print(ObliczY(cel.position.z, startPositionZ));
    }

    public float ObliczY(float x1, float x2)
    {
        float zwrot;
        float h = maxWysokosc;
        // Vertex x0 lies midway between both ends.
        float x0 = (x2 - x1) / 2 + x1;

        // Scales the curve to equal h at x0 and 0 at both ends, e.g. ends 0 and 10 with h 5 give a
        // = -0.2 and a height of 5 at z 5.
        float a = (h / ((x0 - x1) * (x0 - x2)));
        zwrot = a * ((transform.position.z - x1) * (transform.position.z - x2));

        return zwrot;
    }
}
