/*
 * Applies the saved Ostrza material to the trail and activates the saved map object, or the first
 * one when Mapa is unset.
 */
using UnityEngine;

public class OstrzaTrening : MonoBehaviour {

    public Material[] ostrza;
    public GameObject[] mapa;
    // Use this for initialization
    void Start () {
        gameObject.GetComponent<TrailRenderer>().material = ostrza[PlayerPrefs.GetInt("Ostrza")];
        if (!PlayerPrefs.HasKey("Mapa"))
            mapa[0].SetActive(true);
        else
            mapa[PlayerPrefs.GetInt("Mapa")].SetActive(true);
    }
}
