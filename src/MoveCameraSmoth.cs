/*
 * Glides this object toward one of three transforms chosen by numerLokacji: 0 sklep, 1 ster, 2
 * gniazdo. NumerPlus and NumerMinus step the index and keep it within 0 to 2.
 */
using UnityEngine;

public class MoveCameraSmoth : MonoBehaviour {

    public Transform ster;
    public Transform sklep;
    public Transform gniazdo;

    Transform target;

    public int numerLokacji = 0;

    private float speed = 8f;

    void Start()
    {
        numerLokacji = 0;
    }

    void Update()
    {
        if (numerLokacji == 0) { target = sklep; }
        else if (numerLokacji == 1) { target = ster; }
        else if (numerLokacji == 2) { target = gniazdo; }

        float step = speed * Time.deltaTime;

        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        // Moves at 8 units per second; each frame the rotation closes 0.8 times deltaTime of the
        // remaining gap, so it eases in.
        transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, (speed / 10) * Time.deltaTime);
    }

    public void NumerPlus()
    {
        if(numerLokacji < 2)
            numerLokacji++;
    }

    public void NumerMinus()
    {
        if (numerLokacji > 0)
            numerLokacji--;
    }
}
