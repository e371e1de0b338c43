/*
 * Plays the scene named Gra through the shared Do commands and checks what its scripts leave
 * behind: spawned objects, trail materials, gold, hit counts, saved preferences and the text a
 * show command prints. Each test starts the scene with Host.Start. Tests that need exact throws
 * call QuietGame first, which waits and then disables every Fire found by tag, so only their own
 * throws fly. Throw instantiates a prefab at a chosen position and velocity. Slash projects a
 * world position to a screen pixel and issues mouse, down, wait and up commands there.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GraTests : Play
{
    // The first fire point's fruits: Jablko, Arbuz (both split), Ananas (no split), Bomba, Dzida.
    static Fire Fire => Get<Fire>("Statek(Clone)/FirePoint0");

    // A game whose fire points are stopped, as Hp stops them, so that only the test's throws fly.
    static void QuietGame()
    {
        // The wait comes before the tag search because the fire points belong to the ship, which
        // ShipIsSpawnedWithItsFirePoints expects to be spawned by 0.02 s.
        Host.Start("Gra");
        Do("wait 0.04");
        foreach (GameObject point in GameObject.FindGameObjectsWithTag("FirePoint")) point.GetComponent<Fire>().enabled = false;
    }

    static GameObject Throw(Rigidbody prefab, Vector3 at, Vector3 velocity = default)
    {
        Rigidbody thrown = Object.Instantiate(prefab, at, Quaternion.identity);
        thrown.velocity = velocity;
        return thrown.gameObject;
    }

    static void Slash(GameObject fruit)
    {
        // The fruit's centre is projected onto the camera's 800 by 600 screen, and the press is
        // aimed at that pixel.
        Vector3 pixel = Camera.main.WorldToScreenPoint(fruit.transform.position);
        Do($"mouse {pixel.x} {pixel.y}", "down", "wait 0.1", "up");
    }

    /// <summary>
    /// Returns the show output printed after clicking Pauza and WyjdzDoMenu. The tests below expect
    /// this path to count as the third hit and to print the play time and best time.
    /// </summary>
    static string EndGame() => Do("wait 1", "click Pauza", "click WyjdzDoMenu", "wait 0.1", "show");

    [Fact]
    public void SelectedBladeAndMapAreUsed()
    {
        Host.Start("Gra");
        Do("wait 0.02");
        // With no preference set, GetInt reads 0, so index 0 of the blade and map is expected.
        // After Ostrza and Mapa are set to 1, a fresh start must use index 1 and leave no Mapa0
        // behind.
        Assert.Equal("Ostrze0", Get<TrailRenderer>("Celownik").material.name);
        Assert.NotNull(GameObject.Find("Mapa0"));
        PlayerPrefs.SetInt("Ostrza", 1);
        PlayerPrefs.SetInt("Mapa", 1);
        Host.Start("Gra");
        Do("wait 0.02");
        Assert.Equal("Ostrze1", Get<TrailRenderer>("Celownik").material.name);
        Assert.NotNull(GameObject.Find("Mapa1"));
        Assert.Null(GameObject.Find("Mapa0"));
    }

    [Fact]
    public void ShipIsSpawnedWithItsFirePoints()
    {
        Host.Start("Gra");
        Do("wait 0.02");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("FirePoint").Length);
    }

    [Fact]
    public void FirePointsThrowAtTheCameraAndAtThePirate()
    {
        Host.Start("Gra");
        Do("wait 0.04");
        // Raising fireSpeed on FirePoint3 and waiting 3.1 s is expected to yield both kinds of
        // throw: layer 0 fruits moving toward negative z, the camera's side, and layer 2 fruits
        // moving toward negative x.
        Get<Fire>("Statek(Clone)/FirePoint3").fireSpeed = 3f;
        Do("wait 3.1");
        // Only objects active in the hierarchy are counted.
        Fruit[] thrown = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Fruit>()).Where(f => f != null).ToArray();
        Assert.Contains(thrown, f => f.gameObject.layer == 0 && f.GetComponent<Rigidbody>().velocity.z < 0f);
        Assert.Contains(thrown, f => f.gameObject.layer == 2 && f.GetComponent<Rigidbody>().velocity.x < 0f);
        Assert.True(Fire.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void SlashedFruitSplitsIntoHalvesThatShrinkAwayAndEarnsGold()
    {
        QuietGame();
        GameObject fruit = Throw(Fire.fruits[0], new Vector3(0f, 3f, 0f));
        Slash(fruit);
        // The slashed fruit must be gone at once, as its Unity-style bool check shows, while its
        // halves stay until the 6.5 s wait has passed.
        Assert.False(fruit);
        Assert.NotNull(GameObject.Find("Polowki(Clone)/Lewa"));
        // One plain fruit earns one gold, which show prints as the quoted text of
        // Canvas/IloscGolda.
        Assert.Contains("Canvas/IloscGolda \"1\"", Do("show"));
        Do("wait 6.5");
        Assert.Null(GameObject.Find("Polowki(Clone)/Lewa"));
    }

    [Fact]
    public void SlashedFruitWithoutHalvesBouncesBackAndGoesAfterFiveSeconds()
    {
        QuietGame();
        // Fruit 2 flies toward the camera at -2 on z. After the slash it is expected on layer 2,
        // which Raycast skips, with its z velocity turned positive.
        GameObject fruit = Throw(Fire.fruits[2], new Vector3(0f, 3f, 0f), new Vector3(0f, 0f, -2f));
        Slash(fruit);
        Assert.Equal(2, fruit.layer);
        Assert.True(fruit.GetComponent<Rigidbody>().velocity.z > 0f);
        Assert.Equal(1f, Get<GoldEarner>("Canvas/IloscGolda").gold);
        Do("wait 5");
        Assert.False(fruit);
    }

    [Fact]
    public void SpecialFruitStartsAMultiplierThatScalesGoldUntilItEnds()
    {
        QuietGame();
        Slash(Throw(Fire.specialFruits, new Vector3(0f, 3f, 0f)));
        Bonus bonus = Get<Bonus>("Canvas/BonusRamka/BonusTekst");
        Text text = bonus.GetComponent<Text>();
        // The multiplier is read back rather than fixed in the test. With a multiplier of 2, gold
        // would read 2 after this slash. Once the bonus ends, a plain fruit adds exactly 1, giving
        // 3.
        float multiplier = bonus.bonus;
        Assert.True(bonus.active);
        Assert.Equal("Bonus x" + multiplier, text.text);
        Assert.Equal(text.color, GameObject.Find("Gwiazdki(Clone)").GetComponent<ParticleSystem>().startColor);
        Assert.Equal(multiplier, Get<GoldEarner>("Canvas/IloscGolda").gold);
        // Nine seconds are expected to outlast the bonus and to remove its Gwiazdki particle
        // clone.
        Do("wait 9");
        Assert.False(bonus.active);
        Assert.Null(GameObject.Find("Gwiazdki(Clone)"));
        Slash(Throw(Fire.fruits[0], new Vector3(0f, 3f, 0f)));
        Assert.Equal(multiplier + 1f, Get<GoldEarner>("Canvas/IloscGolda").gold);
    }

    [Fact]
    public void SlashedBombIsDefusedAndAnUnslashedOneCostsTwoHitsAndSmokes()
    {
        QuietGame();
        GameObject bomb = Throw(Fire.fruits[3], new Vector3(0f, 3f, 0f));
        Slash(bomb);
        // A slashed bomb keeps its object but loses its bomba flag and its Lont child. It is then
        // destroyed by hand, so only the second bomb can reach the camera.
        Assert.False(bomb.GetComponent<Fruit>().bomba);
        Assert.Null(GameObject.Find("Bomba(Clone)/Lont"));
        Object.Destroy(bomb);
        // Thrown from z -7 at -10 per second, the bomb covers the 3 units to the camera's z of -10
        // within the 0.3 s wait. The test expects that to cost two hits at once.
        Throw(Fire.fruits[3], new Vector3(0f, 3f, -7f), new Vector3(0f, 0f, -10f));
        Do("wait 0.3");
        Assert.Equal(2, Get<Hp>("Main Camera").deadPoint);
        Assert.NotNull(GameObject.Find("Dym(Clone)"));
    }

    [Fact]
    public void SpearFacesTheCamera()
    {
        QuietGame();
        GameObject spear = Throw(Fire.fruits[4], new Vector3(3f, 5f, 5f));
        Do("wait 0.02");
        // The camera position (0, 3, -10) is written into the test. The spear's forward axis must
        // point from its throw point at that position, to within 0.01.
        Vector3 toCamera = (new Vector3(0f, 3f, -10f) - new Vector3(3f, 5f, 5f)).normalized;
        Assert.True((spear.transform.rotation * Vector3.forward - toCamera).magnitude < 0.01f);
    }

    [Fact]
    public void FruitReachingTheCameraSplashesAndCostsAHitAndTheThirdEndsTheGame()
    {
        Host.Start("Gra");
        Do("wait 0.04");
        // This is the same trace as the bomb: from z -7 at -10 per second it reaches z -10 within
        // 0.3 s and costs one hit.
        Throw(Fire.fruits[0], new Vector3(0f, 3f, -7f), new Vector3(0f, 0f, -10f));
        string shown = Do("wait 0.3", "show");
        Assert.Equal(1, Get<Hp>("Main Camera").deadPoint);
        // Show lists objects with their colours. After one hit, Plama is expected red, X1 white
        // and X2 still the 0.3 grey.
        Assert.Contains("Canvas/Plama " + Color.red, shown);
        Assert.Contains("Canvas/X1 " + Color.white, shown);
        Assert.Contains("Canvas/X2 " + new Color(0.3f, 0.3f, 0.3f), shown);
        Assert.True(Get<Animation>("Canvas/Plama").isPlaying);
        Assert.Null(GameObject.Find("Canvas/GameOver"));
        // Two more fruits side by side bring the count to three. That is expected to show GameOver
        // and Kontynuuj and to disable every Fire and the Celownik script.
        Throw(Fire.fruits[0], new Vector3(0f, 3f, -7f), new Vector3(0f, 0f, -10f));
        Throw(Fire.fruits[1], new Vector3(1f, 3f, -7f), new Vector3(0f, 0f, -10f));
        Do("wait 0.3");
        Assert.NotNull(GameObject.Find("Canvas/GameOver"));
        Assert.NotNull(GameObject.Find("Canvas/Kontynuuj"));
        Assert.All(GameObject.FindGameObjectsWithTag("FirePoint"), point => Assert.False(point.GetComponent<Fire>().enabled));
        Assert.False(Get<Celownik>("Main Camera").enabled);
    }

    [Fact]
    public void FruitReachingThePirateCountsOnItsOwnHp()
    {
        QuietGame();
        // Thrown far from the camera's x 0 and z -10, this fruit must count on the Hp of
        // enemyPirate only.
        Throw(Fire.fruits[0], new Vector3(-8f, 1f, 7f), new Vector3(0f, 0f, -10f));
        Do("wait 0.3");
        Assert.Equal(1, Get<Hp>("enemyPirate").deadPoint);
        Assert.Equal(0, Get<Hp>("Main Camera").deadPoint);
    }

    [Fact]
    public void MonkeyLeansAndThrowsACoconutAtTheCamera()
    {
        QuietGame();
        // With every Fire stopped, the lean is expected to be playing after 25 s, and the
        // coconut's single hit to land within 6 s more.
        Do("wait 25");
        Assert.True(Get<Animation>("Malpa/Wychylenie").isPlaying);
        Do("wait 6");
        Assert.Equal(1, Get<Hp>("Main Camera").deadPoint);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Host.Start("Gra");
        Do("wait 0.1", "click Pauza", "wait 1");
        // A total of 1.1 s of waits leaving timeSinceLevelLoad under 0.2 shows the clock stopped
        // while paused. The 1 s wait after resuming pushes it past 1.
        Assert.True(Time.timeSinceLevelLoad < 0.2f);
        Assert.NotNull(GameObject.Find("Canvas/MenuPauzy"));
        Assert.Null(GameObject.Find("Celownik"));
        Do("click Wznow", "wait 1");
        Assert.True(Time.timeSinceLevelLoad > 1f);
        Assert.NotNull(GameObject.Find("Celownik"));
        Assert.Null(GameObject.Find("Canvas/MenuPauzy"));
    }

    [Fact]
    public void GameOverSavesAndCountsTheGoldAndKontynuujShowsItInTheMenu()
    {
        // 5 saved plus 3 earned should save 8. The summary later shows 5, + 3 and Razem 8, and the
        // menu shows 8.
        PlayerPrefs.SetInt("goldAktualny", 5);
        Host.Start("Gra");
        Do("wait 0.1");
        Get<GoldEarner>("Canvas/IloscGolda").gold = 3f;
        string shown = EndGame();
        Assert.Equal(3, Get<Hp>("Main Camera").deadPoint);
        Assert.Equal(8, PlayerPrefs.GetInt("goldAktualny"));
        // About 1.1 s passes before EndGame's clicks (0.1 s plus the first 1 s of EndGame), and it
        // is printed as 00:01.
        Assert.Contains("CzasGry \"Czas Gry 00:01\"", shown);
        // Eight seconds let the summary finish, after which the coin's animator is expected to be
        // stopped at speed 0.
        shown = Do("wait 8", "show");
        Assert.Contains("GoldAktualny \"5\"", shown);
        Assert.Contains("GoldZdobyty \"+   3\"", shown);
        Assert.Contains("GoldRazem \"Razem 8\"", shown);
        Assert.Equal(0f, Get<Animator>("Canvas/GameOver/Moneta").speed);
        Assert.Contains("Canvas/Gold \"8\"", Do("click Kontynuuj", "wait 0.1", "show"));
    }

    [Fact]
    public void BestTimeIsKeptOnlyWhenBeaten()
    {
        // A best of 100 s shows as 01:40 because a game of about 1 s does not replace it. A best
        // of 0.5 s is replaced by 00:01, so the longer time wins.
        PlayerPrefs.SetFloat("BestTime0", 100f);
        Host.Start("Gra");
        Assert.Contains("Najlepszy czas gry 01:40", EndGame());
        PlayerPrefs.SetFloat("BestTime0", 0.5f);
        Host.Start("Gra");
        Assert.Contains("Najlepszy czas gry 00:01", EndGame());
    }
}
