/*
 * Drives the example's bus level and garage through Game.Register and the host in stubs/. Each
 * test clears PlayerPrefs and the ad-readiness flags, sends console output to a fresh log, loads a
 * scene and sends trigger and collision messages as the start's commands do. It then advances game
 * time with Host.Play. Assertions read the player's UI objects, sounds, rigidbody constraints and
 * saved values, and the printed ad calls and end-screen lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Each test loads the example's scenes and sends the host's events, as the start does. The stand-ins
// hold global state, so all tests stay in this one class and run one after another.
public class GameTests
{
    /// <summary>
    /// Static, so the scenes are registered once for the class, before any test loads one.
    /// </summary>
    static GameTests() => Game.Register();

    readonly StringWriter log = new();

    public GameTests()
    {
        // Cleared first so that a LevelNumber, colour or ADSUNLOCK saved by an earlier test does
        // not carry over.
        PlayerPrefs.DeleteAll();
        Ready("");
        // xUnit builds a new instance for each test, so each test reads only the lines it printed
        // itself.
        Console.SetOut(log);
    }

    static Player Level(int number)
    {
        PlayerPrefs.SetInt("LevelNumber", number);
        Application.LoadLevel("Level");
        return Game.player;
    }

    /// <summary>
    /// The default speed of 1 is under the limit of 2 that SpeedTwoIsTooFastForAStop pins down, so
    /// a plain Stay counts as arriving slowly.
    /// </summary>
    static void Stay(string tag, float speed = 1)
    {
        Game.player.GetComponent<RCC_CarControllerV3>().speed = speed;
        Game.player.gameObject.SendMessage("OnTriggerStay", Game.Other(tag).GetComponent<Collider>());
    }

    static void Hit(string tag) =>
        Game.player.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Game.Other(tag) });

    static void Leave(string tag) =>
        Game.player.gameObject.SendMessage("OnTriggerExit", Game.Other(tag).GetComponent<Collider>());

    /// <summary>
    /// Each letter makes one network ready: U for Unity Ads, A for AdMob and H for Heyzap. An empty
    /// string makes none of them ready.
    /// </summary>
    static void Ready(string networks)
    {
        Advertisement.ready = networks.Contains('U');
        admob.Admob.Instance().interstitialReady = networks.Contains('A');
        Heyzap.HZInterstitialAd.available = networks.Contains('H');
    }

    static bool Frozen(Player p) => p.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None;

    static string Message(Player p) => p.WinLose.gameObject.activeSelf ? p.WinLose.text : null;

    [Fact]
    public void ClockCountsDownAndShowsMinutesAndSeconds()
    {
        var p = Level(1);
        // Level 1 starts from five minutes, as the next test shows. 300 − 174.5 leaves 125.5
        // seconds, which shows as 02:05.
        Host.Play(174.5f);
        Assert.Equal("02:05", p.timing.text);
    }

    /// <summary>
    /// After one second, 04:59 means a 300-second clock and 08:19 means 500 seconds (499 left).
    /// Level 6 and level 0 both get the longer clock.
    /// </summary>
    [Theory]
    [InlineData(5, "04:59")]
    [InlineData(6, "08:19")]
    [InlineData(0, "08:19")]
    public void LevelsOneToFiveGetFiveMinutesAndTheRestMore(int level, string clock)
    {
        var p = Level(level);
        Host.Play(1);
        Assert.Equal(clock, p.timing.text);
    }

    [Fact]
    public void TimeUpShowsTheLoseScreenTwoSecondsLater()
    {
        var p = Level(1);
        // At 300.5 s the five-minute limit has passed. The message comes at once, and the lose
        // panel comes two seconds later.
        Host.Play(300.5f);
        Assert.Equal("Times Up", Message(p));
        Assert.False(p.Lospanel.activeSelf);
        Host.Play(2);
        Assert.True(p.Lospanel.activeSelf);
        // The lose screen sets timeScale to 0.001, so these 1000 seconds are about one second of
        // game time. Still, 60000 Updates run, which shows that Lose In is printed once and not on
        // every frame.
        Host.Play(1000);
        Assert.Single(Lines(), l => l == "Lose In");
    }

    [Fact]
    public void TenthCollisionCrashesTheBus()
    {
        var p = Level(1);
        // Each collision adds 10 percent: nine hits give 90% with no message, and the tenth
        // crashes the bus.
        for (int hit = 0; hit < 9; hit++)
            Hit("wall");
        Assert.Equal("90%", p.Damagetxt.text);
        Assert.Null(Message(p));
        Hit("wall");
        Assert.Equal("100%", p.Damagetxt.text);
        Assert.Equal("CRASHED", Message(p));
        // A hit after the crash leaves the damage at 100%.
        Hit("wall");
        Assert.Equal("100%", p.Damagetxt.text);
        Host.Play(2.1f);
        Assert.True(p.Lospanel.activeSelf);
        Assert.Single(Lines(), l => l == "Lose In");

        // With every stop used first the level is won, and ten hits afterward must not turn the
        // win into a loss. The 4.1 s covers the two-second win message and two more seconds for
        // the panel.
        p = Level(1);
        UseStops("cubeget", "cubestopget", "cubestopget", "cubestopgive", "cubestopgive", "cubegive");
        for (int hit = 0; hit < 10; hit++)
            Hit("wall");
        Host.Play(4.1f);
        Assert.True(p.Cmpltpanel.activeSelf);
        Assert.False(p.Lospanel.activeSelf);
    }

    [Fact]
    public void LeavingWaterLosesAtOnce()
    {
        var p = Level(1);
        Leave("water");
        Assert.True(p.Lospanel.activeSelf);
        Assert.True(p.lose.isPlaying);
    }

    [Fact]
    public void WaterCrashesOnlyBeforeAnEndScreen()
    {
        var p = Level(1);
        Hit("water");
        Assert.Equal("CRASHED", Message(p));
        Host.Play(2.1f);
        Assert.True(p.Lospanel.activeSelf);

        p = Level(1);
        p.WinLevl();
        // The log is cleared so that the Lose In check sees only what the water events print.
        log.GetStringBuilder().Clear();
        Hit("water");
        Leave("water");
        Assert.Null(Message(p));
        Assert.False(p.Lospanel.activeSelf);
        Assert.DoesNotContain("Lose In", log.ToString());
    }

    [Fact]
    public void MainPickupTakesPassengersOnlyWhenSlow()
    {
        var p = Level(1);
        // At speed 5 the stop only warns and shows no passenger.
        Stay("cubeget", 5);
        Assert.Equal("Slow Down Your Speed", Message(p));
        Assert.False(p.OutsideCharacters[3].activeSelf);

        Stay("cubeget");
        // A slow stop removes its own object, so FindWithTag finds none left.
        Assert.Null(GameObject.FindWithTag("cubeget"));
        Assert.True(p.OutsideCharacters[3].activeSelf && p.OutsideCharacters[2].activeSelf);
        Assert.True(Frozen(p));
        Assert.Equal("Wait for the Passengers", Message(p));
        // The wait message clears within 1.1 s. The stop sound first plays between 9.9 and 10.1 s
        // after arriving.
        Host.Play(1.1f);
        Assert.Null(Message(p));
        Host.Play(8.8f);
        Assert.False(p.MiniCubeGiveSoundFirst.isPlaying);
        Host.Play(0.2f);
        Assert.True(p.MiniCubeGiveSoundFirst.isPlaying);
    }

    [Fact]
    public void SpeedTwoIsTooFastForAStop()
    {
        var p = Level(1);
        Stay("cubeget", 2);
        Assert.Equal("Slow Down Your Speed", Message(p));
        // The limit is exclusive at 2: a speed of 2 warns, and 1.99 is accepted.
        Stay("cubeget", 1.99f);
        Assert.Equal("Wait for the Passengers", Message(p));
    }

    [Fact]
    public void LaterLevelsShowOneCharacterAStopWithItsSound()
    {
        // Level 6 shows one character per stop. Each row names the tag, the character turned on,
        // the one still hidden (null after the pair's second stop) and the sound playing 10.1 s
        // later.
        var p = Level(6);
        (string tag, GameObject shown, GameObject hidden, AudioSource sound)[] stops =
        {
            ("cubestopget", p.OutsideCharacters[1], p.OutsideCharacters[0], p.MiniCubeGiveSound),
            ("cubestopget", p.OutsideCharacters[0], null, p.Droppassenger),
            ("cubestopgive", p.InsideCharacters[0], p.InsideCharacters[1], p.drop2),
            ("cubestopgive", p.InsideCharacters[1], null, p.park),
        };
        foreach (var stop in stops)
        {
            Stay(stop.tag);
            Assert.True(stop.shown.activeSelf);
            Assert.False(stop.hidden?.activeSelf ?? false);
            Assert.True(Frozen(p));
            Assert.Equal("Wait for the Passengers", Message(p));
            Host.Play(10.1f);
            Assert.True(stop.sound.isPlaying);
        }
    }

    [Fact]
    public void EarlyLevelsShowBothCharactersAtOnce()
    {
        // Level 5 still shows both characters of a pair at the first stop of each kind.
        var p = Level(5);
        Stay("cubestopget");
        Stay("cubestopgive");
        Assert.True(p.OutsideCharacters[0].activeSelf && p.OutsideCharacters[1].activeSelf);
        Assert.True(p.InsideCharacters[0].activeSelf && p.InsideCharacters[1].activeSelf);
    }

    [Fact]
    public void PassengersWalkToTheBusThenTheMainCameraReturns()
    {
        var p = Level(1);
        Stay("cubeget");
        // Two frames pass at 60 a second. The walker starts at x 12, so the expected 11.85 is a
        // step of 0.075 per frame toward the gate at x 2.
        Host.Play(2 / 60f);
        var walker = p.OutsideCharacters[2];
        Assert.True(walker.GetComponent<Animator>().GetBool("RunFemale2"));
        Assert.Equal(11.85f, walker.transform.position.x, 3);
        Assert.True(p.passengerCam.activeSelf && !p.MainCam.activeSelf);
        Assert.False(p.CamChangeBtn.GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(p.crowdSound.isPlaying);

        // Ten more seconds bring the main camera back at y 5 and z −3.78. The camera button works
        // again and the bus is free.
        Host.Play(10);
        Assert.True(p.MainCam.activeSelf && !p.passengerCam.activeSelf);
        Assert.Equal(-3.78f, p.MainCam.transform.position.z, 3);
        Assert.Equal(5, p.MainCam.transform.position.y);
        Assert.True(p.CamChangeBtn.GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(p.crowdSound.isPlaying);
        Assert.False(Frozen(p));

        Stay("cubestopgive");
        Host.Play(2 / 60f);
        Assert.True(p.InsideCharacters[0].GetComponent<Animator>().GetBool("RunFather"));
        // Inside passengers start at x −12, so −11.85 is the same two-frame step toward the drop
        // point at x −2.
        Assert.Equal(-11.85f, p.InsideCharacters[0].transform.position.x, 3);
    }

    static void UseStops(params string[] tags)
    {
        // Each stop is used at the default slow speed, in the given order.
        foreach (var tag in tags)
            Stay(tag);
    }

    [Fact]
    public void FinalStopRaisesTheLevelAndWins()
    {
        var p = Level(1);
        // All five earlier stops are used before cubegive, since FinalStopWaitsWhileAStopIsLeft
        // shows cubegive waiting otherwise.
        UseStops("cubeget", "cubestopget", "cubestopget", "cubestopgive", "cubestopgive");
        Stay("cubegive");
        Assert.Null(GameObject.FindWithTag("cubegive"));
        Assert.True(Frozen(p));
        Assert.True(p.TimerImage.activeSelf);
        Host.Play(2.1f);
        // Winning level 1 saves LevelNumber 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal("Congratulations! You Win", Message(p));
        Assert.False(p.Cmpltpanel.activeSelf);
        Host.Play(2);
        Assert.True(p.Cmpltpanel.activeSelf);
    }

    [Theory]
    [InlineData("cubeget")]
    [InlineData("cubestopget")]
    [InlineData("cubestopgive")]
    public void FinalStopWaitsWhileAStopIsLeft(string left)
    {
        var p = Level(1);
        // Where drops every copy of the left-out tag, so leaving out cubestopget skips both of its
        // stops.
        UseStops(new[] { "cubeget", "cubestopget", "cubestopget", "cubestopgive", "cubestopgive" }.Where(t => t != left).ToArray());
        Stay("cubegive");
        Assert.Equal("Passenger Waiting for You", Message(p));
        Assert.NotNull(GameObject.FindWithTag("cubegive"));
        Assert.False(p.TimerImage.activeSelf);
    }

    [Fact]
    public void LevelFifteenAsksForTheLoadingScene()
    {
        // Level 15 is not raised on winning. The scene asked for next is Loading, which is not
        // registered and so is recorded only by name.
        Level(15);
        UseStops("cubeget", "cubestopget", "cubestopget", "cubestopgive", "cubestopgive", "cubegive");
        Host.Play(2.1f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(15, PlayerPrefs.GetInt("LevelNumber"));
    }

    static void AssertEndScreen(Player p, bool won)
    {
        // Both end screens slow time to 0.001 and pause the audio listener.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(p.EndingCanvas.enabled);
        Assert.Equal(won, p.Cmpltpanel.activeSelf);
        Assert.Equal(won, p.nextbtn.activeSelf);
        Assert.Equal(!won, p.Lospanel.activeSelf);
        Assert.Equal(!won, p.trybtn.activeSelf);
        Assert.True(AudioListener.pause);
    }

    /// <summary>
    /// The lines each end screen prints after its first line when no network is ready.
    /// </summary>
    static readonly string[] StartAppAndBanner =
    {
        "StartApp: loadAd", "StartApp: showAd",
        "AdMob: showNativeBannerRelative 280x250 BOTTOM_LEFT Native1", "AdMob: removeBanner defaultBanner",
    };

    string[] Lines() => log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();

    [Fact]
    public void WinScreenShowsTheCompletePanelAndAnAd()
    {
        var p = Level(1);
        p.WinLevl();
        AssertEndScreen(p, true);
        // Skip(1) drops the first printed line, which comes ahead of the ad calls.
        Assert.Equal(StartAppAndBanner, Lines().Skip(1));
    }

    [Fact]
    public void LoseScreenShowsTheLosePanelAndAnAd()
    {
        var p = Level(1);
        p.LoseLevl();
        AssertEndScreen(p, false);
        Assert.Equal(StartAppAndBanner, Lines().Skip(1));
    }

    string FirstAd(Action screen, string ready)
    {
        Ready(ready);
        log.GetStringBuilder().Clear();
        screen();
        // Index 1 is the first ad call, printed right after the screen's own first line.
        return Lines()[1];
    }

    [Fact]
    public void EndScreensAskTheAdNetworksInTheirOrderUnlessAdsAreBought()
    {
        var p = Level(1);
        // The win screen tries Unity Ads, then AdMob, then Heyzap. The lose screen tries Heyzap
        // first, then Unity Ads, then AdMob.
        Assert.Equal("Unity Ads: Show", FirstAd(p.WinLevl, "UAH"));
        Assert.Equal("AdMob: showInterstitial", FirstAd(p.WinLevl, "AH"));
        Assert.Equal("Heyzap: fetch", FirstAd(p.WinLevl, "H"));
        Assert.Equal("Heyzap: fetch", FirstAd(p.LoseLevl, "UAH"));
        Assert.Equal("Unity Ads: Show", FirstAd(p.LoseLevl, "UA"));
        Assert.Equal("AdMob: showInterstitial", FirstAd(p.LoseLevl, "A"));

        // With ADSUNLOCK set to 1, each screen prints only its own line and calls no network.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        log.GetStringBuilder().Clear();
        p.WinLevl();
        p.LoseLevl();
        Assert.Equal(new[] { "win In", "Lose In" }, Lines());
    }

    [Fact]
    public void RestartReloadsTheLevel()
    {
        var p = Level(1);
        Hit("wall");
        p.LoseLevl();
        p.Restart();
        // Restart reloads the scene, so a new Player replaces the old one. Time and audio run
        // again, and the damage and the clock start over.
        Assert.NotSame(p, Game.player);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal("0%", Game.player.Damagetxt.text);
        Assert.False(Game.player.Lospanel.activeSelf);
        Host.Play(1);
        Assert.Equal("04:59", Game.player.timing.text);
    }

    [Fact]
    public void TimedPromptsPlayWhileAllStopSoundsPlay()
    {
        var p = Level(6);
        UseStops("cubeget", "cubestopget", "cubestopget", "cubestopgive", "cubestopgive");
        // On level 6 with all five stops used, FeelComfort plays by 60.5 s, and leaving the sphere
        // plays ThankYou. Ninety seconds later the rate-us button shows with its sound, and it is
        // hidden within 11 more seconds.
        Host.Play(60.5f);
        Assert.True(p.FeelComfort.isPlaying);
        Leave("sphere");
        Assert.True(p.ThankYou.isPlaying);
        Host.Play(90);
        Assert.True(p.RateusBtn.activeSelf && p.RateUs.isPlaying);
        Host.Play(11);
        Assert.False(p.RateusBtn.activeSelf);
    }

    [Fact]
    public void PromptsStayQuietWhileAStopSoundIsSilent()
    {
        var p = Level(6);
        // No stop is used, so the stop sounds stay silent and neither prompt may play.
        Host.Play(60.5f);
        Leave("sphere");
        Assert.False(p.FeelComfort.isPlaying);
        Assert.False(p.ThankYou.isPlaying);
    }

    static void AssertColourCycle(string key, Func<string> slot, Action clr)
    {
        // A saved colour of 1 shows white on load. Each call then steps to black (saved as 2),
        // yellow (0) and white (1).
        Assert.Equal("white", slot());
        foreach (var (colour, saved) in new[] { ("black", 2), ("yellow", 0), ("white", 1) })
        {
            clr();
            Assert.Equal(colour, slot());
            Assert.Equal(saved, PlayerPrefs.GetInt(key));
        }
    }

    [Fact]
    public void PradoColourIsRestoredAndCycled()
    {
        PlayerPrefs.SetInt("pradoclr", 1);
        Application.LoadLevel("Garage");
        AssertColourCycle("pradoclr", () => Game.prado.Body.GetComponent<Renderer>().materials[2].name, Game.prado.clr);
    }

    [Fact]
    public void PriusColourIsRestoredAndCycled()
    {
        PlayerPrefs.SetInt("priusclr", 1);
        Application.LoadLevel("Garage");
        AssertColourCycle("priusclr", () => Game.prius.Body.GetComponent<Renderer>().materials[0].name, Game.prius.clr);
    }
}
