/*
 * Periodically fires a volley of fruit at the player camera or at the enemyPirate object, each on
 * a ballistic arc. Start picks the target, an arc height h and a first aim point. FixedUpdate
 * counts time and calls WystrzelPociski, which alternates Launch and RandomVirtualTarget, so each
 * shot uses the aim point chosen after the previous one.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

    public bool celPlayer;

    public Rigidbody[] fruits = new Rigidbody[5];
    public Rigidbody specialFruits;
    public bool randomFireSpeed;
    public float fireSpeed;
    float timer;

    float x;
    public int iloscPociskow;
    private float[] x_;
    public float gravity = -9.81f;
    Rigidbody ball;
    Transform target;
    Vector3 virtualTarget;
    private float h;

    // Use this for initialization
    void Start () {
        if(randomFireSpeed)
        {
            // Integer range, so the first volley comes after 8 to 29 seconds.
            fireSpeed = Random.Range(8, 30);
        } 
        x_ = new float[iloscPociskow];

        if (celPlayer)
        {
            target = Camera.main.transform;
        }else
        {
            target = GameObject.Find("enemyPirate").transform;
        }

        RandomVirtualTarget();
        
        // The apex sits 4 units above the higher of launcher and target, which keeps the fall term
        // of the arc formula real.
        if(transform.position.y > target.position.y)
        {
            h = 4f;
        }else
        {
            h = target.position.y - transform.position.y + 4f;
        }
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        if (timer >= fireSpeed)
        {
            timer = 0f;
            // Later volleys come every 4 to 9 seconds.
            fireSpeed = Random.Range(4, 10);
            WystrzelPociski(iloscPociskow);
        }
    }

    void WystrzelPociski(int ilosc)
    {
        GetComponent<ParticleSystem>().Play();
        for (int i = 0; i < ilosc; i++)
        {
            Launch();
            RandomVirtualTarget();
            // Records the offset just chosen so that later picks keep apart from it.
            x_[i] = x;
        }
    }

    /// <summary>
    /// Draws a sideways offset in [-4, 4] at least 0.5 from every recorded offset, then aims at the
    /// target shifted by it and by -5 to 1.5 vertically. Unfilled slots of x_ hold 0, so early
    /// picks also avoid offsets near 0.
    /// </summary>
    void RandomVirtualTarget()
    {
        bool czyWartoscSieNiePowtarza = true;
        do
        {
            czyWartoscSieNiePowtarza = true;
            x = Random.Range(-4f, 4f);
            for (int i = 0; i < iloscPociskow; i++)
            {
                if (WartoscBezwzgledna(x - x_[i]) < 0.5f)
                    czyWartoscSieNiePowtarza = false;
            }
        } while (czyWartoscSieNiePowtarza == false);
        virtualTarget = new Vector3(target.position.x + x, target.position.y + Random.Range(-5f, 1.5f), target.position.z);
    }

    void Launch()
    {
        Rigidbody thrownBall;
        // One chance in 60 of the special fruit.
        if (Random.Range(0, 60) == 10)
        {
            thrownBall = specialFruits;
        }else
        {
            thrownBall = fruits[Random.Range(0, fruits.Length)];
        }
        Rigidbody thrownBallInstance = Instantiate(thrownBall, transform.position, Random.rotation);
        // Layer 2 is Unity's Ignore Raycast layer.
        if (!celPlayer) { thrownBallInstance.gameObject.layer = 2; }
        Physics.gravity = Vector3.up * gravity;
        thrownBallInstance.velocity = CalculateLaunchVelocity(thrownBallInstance);
    }

    /// <summary>
    /// Rise time is sqrt(-2h/g) and fall time sqrt(2(deltaY-h)/g); horizontal speed is distance
    /// over their sum. With g -9.81, h 4 and deltaY 0, both take about 0.90 s and vertical speed is
    /// about 8.86. Needs gravity below zero and deltaY no more than h.
    /// </summary>
    Vector3 CalculateLaunchVelocity(Rigidbody pocisk)
    {

        float deltaY = virtualTarget.y - pocisk.position.y;
        Vector3 deltaXZ = new Vector3(
            virtualTarget.x - pocisk.position.x, 
            0, 
            virtualTarget.z - pocisk.position.z);

        Vector3 gora = Vector3.up * Mathf.Sqrt(-2 * gravity * h);

        Vector3 velocityXZ = deltaXZ / (Mathf.Sqrt(-2 * h / gravity) + Mathf.Sqrt(2 * (deltaY - h) / gravity));
        return velocityXZ + gora;
    }

    float WartoscBezwzgledna(float x)
    {
        if (x < 0)
            x = -x;
        return x;
    }
}
