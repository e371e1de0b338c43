/*
 * Shows the saved coin balance from the goldAktualny key on this object's Text, re-read every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AktualnyGold : MonoBehaviour {

    Text txt;

    void Start()
    {
        txt = this.gameObject.GetComponent<Text>();
    }

    void Update()
    {
        txt.text = PlayerPrefs.GetInt("goldAktualny").ToString();
    }
}
