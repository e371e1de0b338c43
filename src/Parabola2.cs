/*
 * Launches ball toward target on an arc when Space is pressed. Gravity stays off on the ball until
 * the launch, which also sets the global gravity.
 */
using UnityEngine;

public class Parabola2 : MonoBehaviour {

    public Rigidbody ball;
    public Transform target;

    public float wysokoscNadGraczem;
    private float h;
    public float gravity = -9.81f;
    
    // Use this for initialization
    void Start () {
        ball.useGravity = false;

        // h is the height above the player added to the target's y.
        h = wysokoscNadGraczem + target.position.y;
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space))
        {
            Launch(ball);
        }
	}

    void Launch(Rigidbody pocisk)
    {
        Physics.gravity = Vector3.up * gravity;
        pocisk.useGravity = true;
        pocisk.velocity = CalculateLaunchVelocity();
    }

    Vector3 CalculateLaunchVelocity()
    {

        float deltaY = target.position.y - ball.position.y;
        Vector3 deltaXZ = new Vector3(target.position.x - ball.position.x, 0, target.position.z - ball.position.z);
        
        Vector3 gora = Vector3.up * Mathf.Sqrt(-2 * gravity * h);
        // Horizontal speed is distance over rise time plus fall time, as in Fire; needs gravity
        // below zero and deltaY no more than h.
        Vector3 velocityXZ = deltaXZ / (Mathf.Sqrt(-2 * h / gravity) + Mathf.Sqrt(2 * (deltaY - h) / gravity));

        return velocityXZ + gora;
    }
}
