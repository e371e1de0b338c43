/*
 * Starts the scene named Menu and clicks its buttons by name through Do. The tests check the
 * camera's travel between locations, the gold read from preferences, and the start items,
 * purchases and refusals stored as PlayerPrefs ints. An item key holds 1 once the item is owned,
 * and a group key such as Ostrza holds the index of the selected item. Preferences start empty in
 * each test, so any gold comes from the SetInt call at its top.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void CameraTravelsToTheChosenLocation()
    {
        Host.Start("Menu");
        Do("wait 0.1", "click Prawo", "wait 2");
        // After two seconds the camera must sit exactly at (0, 2, -10), not merely near it.
        Assert.Equal(new Vector3(0f, 2f, -10f), GameObject.Find("Main Camera").transform.position);
    }

    [Fact]
    public void LocationIndexStaysWithinShopAndNest()
    {
        Host.Start("Menu");
        // Lewo from index 0 must leave it at 0. Three Prawo clicks from 0 stop at 2, the last
        // location, placed at (0, 12, -2).
        Do("click Lewo", "wait 0.1");
        Assert.Equal(0, Get<MoveCameraSmoth>("Main Camera").numerLokacji);
        Do("click Prawo", "click Prawo", "click Prawo", "wait 3");
        Assert.Equal(2, Get<MoveCameraSmoth>("Main Camera").numerLokacji);
        Assert.Equal(new Vector3(0f, 12f, -2f), GameObject.Find("Main Camera").transform.position);
    }

    [Fact]
    public void SavedGoldIsShown()
    {
        PlayerPrefs.SetInt("goldAktualny", 7);
        Host.Start("Menu");
        Assert.Contains("Canvas/Gold \"7\"", Do("wait 0.1", "show"));
    }

    [Fact]
    public void StartItemsAreGrantedAndSelectedAndPricesShown()
    {
        Host.Start("Menu");
        string shown = Do("wait 0.1", "show");
        // With empty preferences, the first blade and map are granted and marked selected, while
        // Mapa1 still shows its price of 5.
        Assert.Equal(1, PlayerPrefs.GetInt("Ostrze0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mapa0"));
        Assert.Contains("Canvas/Ostrze0/Wybrany", shown);
        Assert.DoesNotContain("Canvas/Ostrze1/Wybrany", shown);
        Assert.Contains("Canvas/Mapa1/Cena \"5\"", shown);
    }

    [Fact]
    public void StartItemIsNotGrantedWhenItsGroupHasASelection()
    {
        PlayerPrefs.SetInt("Ostrza", 1);
        Host.Start("Menu");
        Do("wait 0.1");
        // Ostrza already holds a selection, so Ostrze0 is not granted. The key is absent rather
        // than 0, which is why HasKey is used.
        Assert.False(PlayerPrefs.HasKey("Ostrze0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ostrza"));
    }

    [Fact]
    public void ConfirmedPurchaseTakesTheGoldAndAnOwnedItemIsSelected()
    {
        PlayerPrefs.SetInt("goldAktualny", 10);
        Host.Start("Menu");
        // 10 gold minus the price of 3 shown in the prompt leaves 7. Buying does not select the
        // item, so Ostrza stays 0 until Ostrze1 is clicked again, which selects it without
        // charging.
        Assert.Contains("Czy chcesz potwierdzic zakup? (3)", Do("wait 0.1", "click Ostrze1", "wait 0.1", "show"));
        Do("click Tak", "wait 0.1");
        Assert.Equal(7, PlayerPrefs.GetInt("goldAktualny"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ostrze1"));
        Assert.Null(GameObject.Find("Potwierdzenie"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ostrza"));
        string shown = Do("click Ostrze1", "wait 0.1", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("Ostrza"));
        Assert.Contains("Canvas/Ostrze1/Wybrany", shown);
        Assert.DoesNotContain("Canvas/Ostrze1/Kup", shown);
        Assert.Equal(7, PlayerPrefs.GetInt("goldAktualny"));
    }

    [Fact]
    public void CancelledPurchaseBuysNothing()
    {
        PlayerPrefs.SetInt("goldAktualny", 10);
        Host.Start("Menu");
        Do("wait 0.1", "click Mapa1", "wait 0.1", "click Nie", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("goldAktualny"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mapa1"));
        Assert.Null(GameObject.Find("Potwierdzenie"));
    }

    [Fact]
    public void TooDearItemIsRefusedWithTheMissingAmount()
    {
        PlayerPrefs.SetInt("goldAktualny", 1);
        Host.Start("Menu");
        string shown = Do("wait 0.1", "click Mapa1", "wait 0.1", "show");
        // 1 gold against Mapa1's price of 5 leaves 4 missing. The second OK click is expected to
        // report the button inactive, which proves the first click closed the message.
        Assert.Contains("Tekst \"Posiadasz zbyt malo monet, brakuje ci: 4\"", shown);
        Assert.DoesNotContain("Potwierdzenie", shown);
        Assert.Equal("OK is not active\n", Do("click OK", "wait 0.1", "click OK"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mapa1"));
    }

    [Fact]
    public void PlayLoadsTheGame()
    {
        Host.Start("Menu");
        Do("click Graj", "wait 0.02");
        Assert.NotNull(GameObject.Find("Canvas/IloscGolda"));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Host.Start("Menu");
        Do("click Wyjdz");
        Assert.True(Application.quitRequested);
    }
}
