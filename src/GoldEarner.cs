/*
 * Holds the run's gold as a float and shows it truncated every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldEarner : MonoBehaviour {

    public float gold;
    Text txt;

    void Start () {
        txt = GetComponent<Text>();
    }
	
	void Update () {
        txt.text = "" + (int)gold;
	}
}
