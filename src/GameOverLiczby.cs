/*
 * Builds the game-over gold tally. Start reads the run's gold from GoldEarner, adds it to the
 * saved balance and saves the sum at once, truncated to an integer. Update then counts up the old
 * balance, the earned gold and the total in turn; the total starts only after Kreska shows the
 * line and waits a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverLiczby : MonoBehaviour
{
    float goldAktualny;
    float goldZdobyty;
    float goldPoDodaniu;
    float licznikA;
    float licznikZ;
    float licznikP;
    public Text _goldAktualny;
    public Text _goldZdobyty;
    public Text _goldPoDodaniu;
    public GameObject _kreska;
    bool kreska;

    void Start()
    {
        goldZdobyty = GameObject.Find("IloscGolda").GetComponent<GoldEarner>().gold;
        goldAktualny = PlayerPrefs.GetInt("goldAktualny");
        goldPoDodaniu = goldZdobyty + goldAktualny;
        PlayerPrefs.SetInt("goldAktualny", (int)goldPoDodaniu);
    }

    void Update()
    {
        if (licznikA <= goldAktualny)
        {
            // Each counter covers its target in two seconds, e.g. 100 coins at 50 per second; a
            // target of 0 is reached at once.
            licznikA += Time.deltaTime * goldAktualny / 2f;
            if (licznikA >= goldAktualny)
                licznikA = goldAktualny;
            _goldAktualny.text = "" + (int)licznikA;
        }
        // The earned count waits until the balance count is complete.
        if (licznikZ <= goldZdobyty && licznikA >= goldAktualny)
        {
            licznikZ += Time.deltaTime * goldZdobyty / 2f;
            if (licznikZ >= goldZdobyty)
            {
                licznikZ = goldZdobyty;
                _goldZdobyty.text = "+   " + (int)licznikZ;
                StartCoroutine(Kreska());
            }
            _goldZdobyty.text = "+   " + (int)licznikZ;
        }
        if (licznikP <= goldPoDodaniu && kreska)
        {
            licznikP += Time.deltaTime * goldPoDodaniu / 2f;
            if (licznikP > goldPoDodaniu)
                licznikP = goldPoDodaniu;
            _goldPoDodaniu.text = "Razem " + (int)licznikP;
        }
    }

    IEnumerator Kreska()
    {
        _kreska.SetActive(true);
        yield return new WaitForSeconds(1f);
        kreska = true;
    }

    
}
