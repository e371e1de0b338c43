/*
 * Counts hits in deadPoint, which fruit raise when they reach this object. Each point from 1 to 3
 * turns the matching X1-X3 image white. At 3 or more, every frame, Update disables the listed
 * components and every FirePoint-tagged Fire, and shows the game-over objects.
 */
using UnityEngine;

public class Hp : MonoBehaviour {

    public int deadPoint;
    GameObject[] firePoints;
    private GameObject[] x = new GameObject[3];
    public MonoBehaviour[] comps;
    public GameObject gameOver;
    public GameObject textKontynuuj;
	// Use this for initialization
	void Start () {
        x[0] = GameObject.Find("X1");
        x[1] = GameObject.Find("X2");
        x[2] = GameObject.Find("X3");
    }

    // Update is called once per frame
    void Update () {
        if (deadPoint >= 3)
        {
            Wylacz();
            gameOver.SetActive(true);
            textKontynuuj.SetActive(true);
        }

        if (deadPoint >= 1)
            x[0].GetComponent<UnityEngine.UI.Image>().color = Color.white;
        if (deadPoint >= 2)
            x[1].GetComponent<UnityEngine.UI.Image>().color = Color.white;
        if (deadPoint >= 3)
            x[2].GetComponent<UnityEngine.UI.Image>().color = Color.white;
    }

    void Wylacz()
    {
        // The listed components are switched off only when the first entry is set.
        if (comps[0]!=null)
        {
            foreach (MonoBehaviour comp in comps)
            {
                comp.enabled = false;
            }  
        }

        firePoints = GameObject.FindGameObjectsWithTag("FirePoint");
        foreach (GameObject fire in firePoints)
        {
            fire.GetComponent<Fire>().enabled = false;
        }
    }
}
