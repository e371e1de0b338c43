/*
 * Runs one shop entry. PlayerPrefs keeps the selected item's number under the group key and 1
 * under the item key once it is owned. Buy selects an owned item, opens the Potwierdzenie dialog
 * when the balance covers the price, or reports the shortfall. Update shows child 2 only for the
 * selected item and hides children 1 and 3 once the item is owned.
 */
using UnityEngine;

public class KupItem : MonoBehaviour {

    public string nazwaGrupyItemow;
    public string item;
    public GameObject potwierdzenie;
    public GameObject zaprzeczenie;
    public int numerPrzedmiotu;
    public int cena;
    public bool startItem;

	// Use this for initialization
	void Start () {
        this.gameObject.transform.GetChild(3).gameObject.GetComponent<UnityEngine.UI.Text>().text = "" + cena;
        // On the first run of a group, the start item is marked owned and number 0 is selected.
        if(startItem && !PlayerPrefs.HasKey(nazwaGrupyItemow))
        {
            PlayerPrefs.SetInt(nazwaGrupyItemow, 0);
            PlayerPrefs.SetInt(item, 1);
        }
	}

    public void Buy()
    {
        if (PlayerPrefs.GetInt(item) == 1)
        {
            PlayerPrefs.SetInt(nazwaGrupyItemow, numerPrzedmiotu);
            this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
        }else if(cena <= PlayerPrefs.GetInt("goldAktualny"))
        {
            potwierdzenie.SetActive(true);
            potwierdzenie.GetComponent<Potwierdzenie>().przedmiot = item;
            potwierdzenie.GetComponent<Potwierdzenie>().cena = cena;
        }else
        {
            zaprzeczenie.SetActive(true);
            // E.g. a price of 300 with 120 saved reports 180 missing.
            zaprzeczenie.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = "Posiadasz zbyt malo monet, brakuje ci: " + (cena - PlayerPrefs.GetInt("goldAktualny"));
        }
    }

    // Update is called once per frame
    void Update () {

        if(PlayerPrefs.GetInt(nazwaGrupyItemow) != numerPrzedmiotu)
        {
            this.gameObject.transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
        }
		if(PlayerPrefs.GetInt(item) == 1)
        {
            this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            this.gameObject.transform.GetChild(3).gameObject.SetActive(false);
        }
	}
}
