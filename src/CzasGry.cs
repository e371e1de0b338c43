/*
 * Writes the time since the level loaded into this Text once at Start, as zero-padded minutes and
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CzasGry : MonoBehaviour {

    string minuty;
    string sekundy;

    void Start () {
        minuty = "" + (int)(Time.timeSinceLevelLoad / 60f);
        if ((int)(Time.timeSinceLevelLoad / 60f) < 10)
            minuty = "0" + minuty;

        // Seconds are the remainder after whole minutes, e.g. 75.4 s gives 1 minute and 15
        // seconds, shown as 01:15.
        sekundy = "" + (int)(Time.timeSinceLevelLoad - ((int)(Time.timeSinceLevelLoad / 60f)) * 60);
        if ((int)(Time.timeSinceLevelLoad - ((int)(Time.timeSinceLevelLoad / 60f)) * 60) < 10)
            sekundy = "0" + sekundy;

        GetComponent<Text>().text = "Czas Gry " + minuty + ":" + sekundy;
    }
}
