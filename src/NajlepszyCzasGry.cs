/*
 * Stores and shows the best time for the current map, kept as a float under BestTime plus the Mapa
 * index. A longer time since level load replaces it, and a missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class NajlepszyCzasGry : MonoBehaviour {


    string minuty;
    string sekundy;

    // Use this for initialization
    void Start()
    {
        if (Time.timeSinceLevelLoad > PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")))
        {
            PlayerPrefs.SetFloat("BestTime" + PlayerPrefs.GetInt("Mapa"), Time.timeSinceLevelLoad);
        }

        minuty = "" + (int)(PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")) / 60f);
        if ((int)(PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")) / 60f) < 10)
            minuty = "0" + minuty;

        // The same minutes and seconds split as CzasGry, e.g. 125.7 s shows as 02:05.
        sekundy = "" + (int)(PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")) - ((int)(PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")) / 60f)) * 60);
        if ((int)(PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")) - ((int)(PlayerPrefs.GetFloat("BestTime" + PlayerPrefs.GetInt("Mapa")) / 60f)) * 60) < 10)
            sekundy = "0" + sekundy;

        GetComponent<Text>().text = "Najlepszy czas gry " + minuty + ":" + sekundy;
    }
}
