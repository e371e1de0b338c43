using UnityEngine;

/// <summary>
/// Returns from pause: resumes time and forces game over.
/// </summary>
public class WyjscieDoMenu : MonoBehaviour {

    public GameObject celowanik;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Wylacz()
    {
        Time.timeScale = 1f;
        celowanik.SetActive(true);
        // Setting deadPoint to 3 makes Hp end the game in the next frame.
        Camera.main.gameObject.GetComponent<Hp>().deadPoint = 3;
        this.gameObject.transform.parent.gameObject.SetActive(false);
    }
}
