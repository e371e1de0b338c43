/*
 * Pauses and resumes play: pausing drops Time.timeScale almost to zero, shows menuPauzy and hides
 * celownik; resuming reverses all three.
 */
using UnityEngine;

public class Zatrzymanie : MonoBehaviour {
    public GameObject celownik;

    public GameObject menuPauzy;

    public MonoBehaviour[] comps;

    public void ZatrzymanieGry()


    {

        Time.timeScale = 0.000001f;   // wlaczyc menu i wylaczyc celownik

        menuPauzy.SetActive(true);

        celownik.SetActive(false);

    }

    public void WznowienieGry()

    {
        // Restores full speed after the near-zero pause scale.
        Time.timeScale = 1f;

        menuPauzy.SetActive(false);

        celownik.SetActive(true);

    }

    private GameObject[] firePoints;

}
