/*
 * Purchase dialog whose item key and price are set by KupItem.Buy. Confirm deducts the price from
 * goldAktualny, marks the item owned and hides the dialog.
 */
using UnityEngine;

public class Potwierdzenie : MonoBehaviour {

    public string przedmiot;
    public int cena;
    public UnityEngine.UI.Text txt;

    public void Confirm()
    {
        PlayerPrefs.SetInt("goldAktualny", PlayerPrefs.GetInt("goldAktualny") - cena);
        PlayerPrefs.SetInt(przedmiot, 1);
        Return();
    }

    public void Return()
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        txt.text = "Czy chcesz potwierdzic zakup? (" + cena +")";
    }
}
