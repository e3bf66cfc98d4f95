/*
 * Drives the main menu, showroom and level-selection scenes by sending scripted clicks, key
 * presses and waits to Run. It then checks which objects are shown, the active scene, saved
 * PlayerPrefs values and the captured output log. Each test class builds on HostTest, which
 * supplies Run, Shown, Find, Scene, Engine and output. The assertions assume saved values such as
 * cash, unlocked buses and the menu load counter start from their defaults in each test. A scene
 * is reloaded by leaving it and coming back, so its load logic runs again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// Goes to the showroom and back, so the main menu runs its load logic again and raises the
    /// saved LikeusCount.
    /// </summary>
    static void ReloadMainMenu()
    {
        Run("click MainMenuScript.PlayButtonClicked", "click BusSelectionScript.BackButtonclicked");
    }

    [Fact]
    public void MainMenuShowsAdAndAsksForARatingOnEverySecondLoad()
    {
        // The first menu load in a test already counts as one load: it shows an interstitial but
        // no rate prompt.
        Assert.Contains("Interstitial ad shown", output.ToString());
        Assert.True(Advertisement.IsReady());
        Assert.False(Shown("RateDialog"));
        // Zeroing the time scale checks that loading the menu sets it back to 1. On this second
        // load LikeusCount reaches 2, and the rate prompt replaces the menu.
        Time.timeScale = 0;
        ReloadMainMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("RateDialog"));
        Assert.False(Shown("MainMenu"));
        Assert.Equal(2, PlayerPrefs.GetInt("LikeusCount"));
    }

    [Fact]
    public void LaterBringsThePromptBackTwoLoadsLaterAndLikeEndsIt()
    {
        // Load 2 shows the prompt, and Later hides it without setting AlreadyLiked. Load 3 skips
        // it, load 4 shows it again, and after Like, loads 5 and 6 stay quiet.
        ReloadMainMenu();
        Run("click MainMenuScript.LaterButtonClicked");
        Assert.False(Shown("RateDialog"));
        Assert.True(Shown("MainMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("AlreadyLiked"));
        ReloadMainMenu();
        Assert.False(Shown("RateDialog"));
        ReloadMainMenu();
        Run("click MainMenuScript.LikeButtonClicked");
        Assert.False(Shown("RateDialog"));
        Assert.True(Shown("MainMenu"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
        ReloadMainMenu();
        ReloadMainMenu();
        Assert.False(Shown("RateDialog"));
    }

    [Fact]
    public void RateButtonOpensTheStorePageAndStopsThePrompt()
    {
        // Rating from the menu sets AlreadyLiked to 1, so the second load, which would otherwise
        // prompt, shows nothing.
        Run("click MainMenuScript.RateButtonClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyLiked"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
        ReloadMainMenu();
        Assert.False(Shown("RateDialog"));
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        Run("click MainMenuScript.MoreButtonClicked");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", output.ToString());
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        // Escape plays an ad and swaps the menu for the exit dialog. No restores the menu, and
        // Engine.quit turns true only after Yes.
        Run("key Escape");
        Assert.Contains("Advertisement.Show", output.ToString());
        Assert.True(Shown("ExitDialog"));
        Assert.False(Shown("MainMenu"));
        Run("click MainMenuScript.NoButtonClicked");
        Assert.False(Shown("ExitDialog"));
        Assert.True(Shown("MainMenu"));
        Assert.False(Engine.quit);
        Run("key Escape", "click MainMenuScript.YesButtonClicked");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayOpensTheShowroom()
    {
        Run("click MainMenuScript.PlayButtonClicked");
        Assert.Equal("BusSelection", Scene);
    }
}

public class ShowroomTests : HostTest
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every showroom test starts in the
    /// BusSelection scene.
    /// </summary>
    public ShowroomTests()
    {
        Run("click MainMenuScript.PlayButtonClicked");
    }

    /// <summary>
    /// Cash is saved before leaving and re-entering, so the showroom opens with that amount.
    /// </summary>
    static void ReenterWithCash(int cash)
    {
        PlayerPrefs.SetInt("UserCash", cash);
        Run("click BusSelectionScript.BackButtonclicked", "click MainMenuScript.PlayButtonClicked");
    }

    [Fact]
    public void ShowroomShowsTheSavedBusSpinning()
    {
        Assert.True(Shown("Bus1"));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("LockedImage"));
        Run("wait 1");
        // After one second Bus1 has turned 20 degrees, which is 20 degrees per second, compared to
        // two decimal places.
        Assert.Equal(20, Find("Bus1").transform.eulerAngles.y, 2);
        // With Bus3 unlocked, two Right steps from Bus1 reach it. Select saves it, and returning
        // to the showroom shows the saved choice.
        PlayerPrefs.SetInt("Bus3Status", 1);
        Run("click BusSelectionScript.RightButtonClicked", "click BusSelectionScript.RightButtonClicked", "click BusSelectionScript.SelectButtonClicked");
        Run("click LevelSelectionScript.BackButtonClicked");
        Assert.True(Shown("Bus3"));
        Assert.False(Shown("Bus1"));
    }

    [Fact]
    public void LockedBusShowsItsPriceAndTheShowroomWraps()
    {
        // Left from Bus1 wraps round to Bus3, which is locked and priced at 5000. Right wraps back
        // to Bus1.
        Run("click BusSelectionScript.LeftButtonClicked");
        Assert.True(Shown("Bus3"));
        Assert.True(Shown("LockedImage"));
        Assert.True(Shown("BuyButton"));
        Assert.False(Shown("SelectButton"));
        Assert.Equal("$ 5000", Find("BusPriceText").GetComponent<Text>().text);
        Run("click BusSelectionScript.RightButtonClicked");
        Assert.True(Shown("Bus1"));
        Assert.False(Shown("Bus3"));
        Assert.False(Shown("LockedImage"));
        Assert.True(Shown("SelectButton"));
    }

    [Fact]
    public void BuyingTakesThePriceAndUnlocksTheBus()
    {
        // 2500 minus the 2000 price of Bus2 leaves 500. Answering No on the first dialog must
        // spend nothing.
        ReenterWithCash(2500);
        Run("click BusSelectionScript.RightButtonClicked", "click BusSelectionScript.BuyButtonClicked", "click BusSelectionScript.BuyNoButtonClicked");
        Assert.False(Shown("BuyDialog"));
        Run("click BusSelectionScript.BuyButtonClicked");
        Assert.True(Shown("BuyDialog"));
        Run("click BusSelectionScript.BuyYesButtonClicked");
        Assert.False(Shown("BuyDialog"));
        Assert.Equal(500, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("500", Find("UserCashText").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("LockedImage"));
        Assert.False(Shown("BuyButton"));
    }

    [Fact]
    public void BuyingWithoutEnoughCashOnlyOpensTheNotice()
    {
        // With no cash saved, Bus2 can't be afforded, so Buy opens only the notice and Bus2Status
        // stays 0.
        Run("click BusSelectionScript.RightButtonClicked", "click BusSelectionScript.BuyButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog"));
        Assert.False(Shown("BuyDialog"));
        Run("click BusSelectionScript.OkButtonNotEnoughCashDialogClicked");
        Assert.False(Shown("NotEnoughCashDialog"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));
    }

    [Fact]
    public void VideoRewardAddsFiftyCash()
    {
        // The video button is checked only after a short wait.
        Run("wait 0.02");
        Assert.True(Shown("VideoButton"));
        Run("click BusSelectionScript.VideoButtonClicked");
        Assert.Contains("Advertisement.Show", output.ToString());
        // Starting from no saved cash, one video gives 50, shown both in PlayerPrefs and in the
        // cash text.
        Assert.Equal(50, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("50", Find("UserCashText").GetComponent<Text>().text);
    }

    [Fact]
    public void VideoRewardCountsTowardsABus()
    {
        // 1970 plus the 50 video reward makes 2020, which covers the 2000 price and leaves 20.
        ReenterWithCash(1970);
        Run("click BusSelectionScript.VideoButtonClicked", "click BusSelectionScript.RightButtonClicked", "click BusSelectionScript.BuyButtonClicked");
        Assert.True(Shown("BuyDialog"));
        Run("click BusSelectionScript.BuyYesButtonClicked");
        Assert.Equal(20, PlayerPrefs.GetInt("UserCash"));
    }

    [Fact]
    public void SelectSavesTheBusAndBackReturnsToTheMenu()
    {
        // Bus2 is unlocked first so Select is offered on it. Selecting saves 2 and moves on to
        // LevelSelection, and two Back clicks return to MainMenu.
        PlayerPrefs.SetInt("Bus2Status", 1);
        Run("click BusSelectionScript.RightButtonClicked", "click BusSelectionScript.SelectButtonClicked");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedBus"));
        Assert.Equal("LevelSelection", Scene);
        Run("click LevelSelectionScript.BackButtonClicked", "click BusSelectionScript.BackButtonclicked");
        Assert.Equal("MainMenu", Scene);
    }
}

public class LevelSelectionTests : HostTest
{
    [Fact]
    public void UnlockedLevelsAndTheControlChoiceShow()
    {
        // With three levels unlocked, Lock3 is hidden and Lock4 still shows.
        PlayerPrefs.SetInt("TotalLevelsUnlocked", 3);
        Run("click MainMenuScript.PlayButtonClicked", "click BusSelectionScript.SelectButtonClicked");
        Assert.False(Shown("Lock3"));
        Assert.True(Shown("Lock4"));
        Assert.True(Shown("ButtonTick"));
        // The -1 default shows that entering the scene wrote 0, matching the ticked ButtonTick,
        // rather than leaving the key unset.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedControls", -1));
        Run("click LevelSelectionScript.SteeringTickClicked");
        Assert.True(Shown("SteeringTick"));
        Assert.False(Shown("ButtonTick"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedControls"));
        // The argument 2 picks the level: it is saved as CurrentLevel and scene Level2 loads.
        Run("click LevelSelectionScript.LevelButtonClicked 2");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Level2", Scene);
    }
}
