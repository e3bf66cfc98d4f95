/*
 * Plays Level1 through the example host's text commands and checks which objects are shown,
 * component values, saved prefs and printed lines. Every test starts from an empty save set up by
 * the base constructor, and this constructor clicks from the main menu through bus and level
 * selection into Level1. Time moves only through "wait", in 0.02-second frames, so paired waits
 * mark the window in which a timed event must happen.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
    public LevelTests()
    {
        Run("click MainMenuScript.PlayButtonClicked", "click BusSelectionScript.SelectButtonClicked", "click LevelSelectionScript.LevelButtonClicked 1");
    }

    static void TakeTheBus()
    {
        // Waits out the objective dialog, closes it, hands the controls over with the Bus and
        // confirms; the tests that need the bus driving start here.
        Run("wait 3.1", "click ObjectiveDialogScript.OkButtonClicked", "click ControlShiftedScript.ShowShiftControlDialog Bus", "click ControlShiftedScript.OkButtonClicked");
    }

    static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    static float Fill(string ring)
    {
        return Find(ring).GetComponent<Image>().fillAmount;
    }

    int Interstitials()
    {
        return Regex.Matches(output.ToString(), "Interstitial ad shown").Count;
    }

    [Fact]
    public void LevelStartShowsTheObjectiveThreeSecondsLater()
    {
        Assert.Equal("Level1", Scene);
        // The object is found only while it is active, since GameObject.Find skips hidden objects.
        Assert.NotNull(GameObject.Find("Environment(Clone)"));
        Assert.False(Shown("JoyStick") || Shown("MapCamera") || Shown("PointerArrow") || Shown("PauseButton"));
        // This wait is 145 frames and the next adds 10 more, so the dialog must appear after 2.9 s
        // and by 3.1 s.
        Run("wait 2.9");
        Assert.False(Shown("ObjectiveDialog"));
        Run("wait 0.2");
        Assert.True(Shown("ObjectiveDialog"));
        Run("click ObjectiveDialogScript.OkButtonClicked");
        Assert.False(Shown("ObjectiveDialog"));
        Assert.True(Shown("JoyStick") && Shown("MapCamera") && Shown("PointerArrow") && Shown("PauseButton"));
    }

    [Fact]
    public void TakingTheBusHandsOverTheControlsAndStartsTheFuel()
    {
        Run("wait 3.1", "click ObjectiveDialogScript.OkButtonClicked", "click ControlShiftedScript.ShowShiftControlDialog Bus");
        Assert.Equal("Pick the Passenger from the busstop.", Text("ShiftControlText"));
        // Showing the shift dialog already moves the minimap's target from Player to Bus.
        Assert.Same(Find("Bus"), Find("MapCamera").GetComponent<MapCameraScript>().Target);
        Assert.False(Shown("JoyStick"));
        Run("click ControlShiftedScript.OkButtonClicked");
        Assert.False(Shown("ShiftControlDialog"));
        Assert.False(Find("Bus").GetComponent<EVP.RigidbodyPause>().pause);
        Assert.True(Shown("ButtonsControls") && Shown("HornButton") && Shown("LightsButton"));
        Assert.False(Shown("SteeringControls"));
        Assert.True(FuelManagerScript.isGameStarted);
    }

    [Fact]
    public void EmptyFuelEndsTheLevelOnce()
    {
        Run("wait 3.1");
        Assert.Equal(1, Find("FuelBar").transform.localScale.x);
        TakeTheBus();
        Run("wait 100");
        // Losing 0.3 in 100 s is 0.003 per second. Falling steadily, the bar empties at about
        // 333.3 s, which the further 234 s passes and the first 100 s did not.
        Assert.Equal(0.7f, Find("FuelBar").transform.localScale.x, 3);
        Assert.False(Shown("GameOverDialog"));
        Run("wait 234");
        Assert.True(Shown("GameOverDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find("GPSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("GameFailSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(2, Interstitials());
        // Once hidden by hand, the dialog must stay hidden and the interstitial count must stay at
        // 2, so game over does not fire a second time.
        Find("GameOverDialog").SetActive(false);
        Run("wait 1");
        Assert.False(Shown("GameOverDialog"));
        Assert.Equal(2, Interstitials());
    }

    [Fact]
    public void LeavingAZoneResetsItsRing()
    {
        foreach (string zone in new[] { "PassengerStop", "ParkingPoint" })
        {
            string ring = zone == "PassengerStop" ? "PassengerRing" : "ParkingRing";
            // This runs without TakeTheBus: one second fills a ring to half, leaving empties it,
            // and the bus stays paused as laid out.
            Run("enter " + zone + " BusCollider", "wait 1");
            Assert.Equal(0.5f, Fill(ring), 2);
            Run("exit " + zone + " BusCollider", "wait 1");
            Assert.Equal(0, Fill(ring));
            Assert.True(Find("Bus").GetComponent<EVP.RigidbodyPause>().pause);
        }
    }

    [Fact]
    public void PassengerBoardsAtTheStop()
    {
        TakeTheBus();
        Find("Bus").transform.position = new Vector3(115, 2, 78);
        Find("Bus").transform.eulerAngles = new Vector3(5, 80, 3);
        Run("enter PassengerStop BusCollider", "wait 2");
        Assert.True(Find("Bus").GetComponent<EVP.RigidbodyPause>().pause);
        // The bus takes the stop's x and z, 120 and 80, but keeps its height of 2. Its angles keep
        // z at 3 and take x 0 and yaw 90.
        Assert.Equal("(120, 2, 80)", Find("Bus").transform.position.ToString());
        Assert.Equal("(0, 90, 3)", Find("Bus").transform.eulerAngles.ToString());
        Assert.False(Shown("PassengerRing") || Shown("PassengerMarker") || Shown("BusCamera") || Shown("Passenger"));
        Assert.True(Shown("ParkingCamera"));
        // Still hidden at 2 s, the passenger must be shown with walk set by 3.5 s.
        Run("wait 1.5");
        Assert.True(Shown("Passenger"));
        Assert.True(Find("Passenger").GetComponent<Animator>().GetBool("walk"));
        Assert.True(Find("Passenger").GetComponent<Animator>().applyRootMotion);
    }

    [Fact]
    public void ParkedBusSpinsUntilTheLevelIsComplete()
    {
        TakeTheBus();
        Run("enter ParkingPoint BusCollider", "wait 2");
        Assert.True(Find("Bus").GetComponent<EVP.RigidbodyPause>().pause);
        Assert.False(Shown("ParkingRing"));
        Assert.False(Find("ParkingPoint").GetComponent<MeshRenderer>().enabled);
        Assert.False(Find("BusCamera").GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity);
        float yaw = Find("CoM").transform.localEulerAngles.y;
        Run("wait 1");
        // Expects 20 degrees of turn in one second, compared to one decimal place.
        Assert.Equal(yaw + 20, Find("CoM").transform.localEulerAngles.y, 1);
        Run("wait 2.7");
        // The dialog is due after 5.7 s and by 5.9 s from entering the point.
        Assert.False(Shown("GameCompleteDialog"));
        Run("wait 0.2");
        Assert.True(Shown("GameCompleteDialog"));
    }

    [Fact]
    public void KeyHandoverChatsThenCompletesTheLevel()
    {
        Run("enter KeyPoint Player");
        Assert.False(Shown("Driver") || Shown("MainCamera") || Shown("DriverBubble"));
        Assert.True(Shown("FakeDriver") && Shown("FinalCamera") && Shown("KeyHolderBubble"));
        Assert.False(Find("KeyPoint").GetComponent<MeshRenderer>().enabled);
        Assert.Equal("Hey buddy! How are you", Text("KeyHolderText"));
        // At 2.6 s the chat must have moved on to the driver's line, and leaving and re-entering
        // the point must not bring the key holder's bubble back.
        Run("wait 2.6", "exit KeyPoint Player", "enter KeyPoint Player");
        Assert.Equal("Hi, I am good", Text("DriverText"));
        Assert.False(Shown("KeyHolderBubble"));
        // By 15.2 s both lines are done and both animators hold GiveKey; the dialog follows within
        // 5 s more.
        Run("wait 12.6");
        Assert.Equal("Thanks", Text("DriverText"));
        Assert.False(Shown("KeyHolderBubble") || Shown("DriverBubble"));
        Assert.True(Find("FakeDriver").GetComponent<Animator>().GetBool("GiveKey"));
        Assert.True(Find("KeyHolderMan").GetComponent<Animator>().GetBool("GiveKey"));
        Assert.False(Shown("GameCompleteDialog"));
        Run("wait 5");
        Assert.True(Shown("GameCompleteDialog"));
    }

    [Fact]
    public void CompletingPaysAndUnlocksOnlyAfterTheHighestLevel()
    {
        Run("enter ParkingPoint BusCollider", "wait 6");
        Assert.True(Shown("GameCompleteDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find("GPSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("GameCompleteSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(2, Interstitials());
        // The first completion pays 1000 and sets TotalLevelsUnlocked to 2. A replay pays another
        // 1000 but leaves 2, since Level1 is no longer the highest unlocked level.
        Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
        Run("click GameplayScript.RestartButtonClicked", "enter ParkingPoint BusCollider", "wait 6");
        Assert.Equal(2000, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
    }

    [Fact]
    public void PauseStopsTimeAndEachWayOutRestartsIt()
    {
        Run("click GameplayScript.PauseButtonClicked");
        Assert.Contains("Advertisement.Show", output.ToString());
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        Run("click GameplayScript.ResumeButtonClicked");
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Run("click GameplayScript.PauseButtonClicked", "click GameplayScript.RestartButtonClicked");
        // Time.timeScale is static and a scene load does not reset it, so each way out must set it
        // back to 1, or the next scene would run with a deltaTime of zero.
        Assert.Equal("Level1", Scene);
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Run("click GameplayScript.PauseButtonClicked", "click GameplayScript.NextButtonClicked");
        Assert.Equal("Level2", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, Time.timeScale);
        Run("click GameplayScript.PauseButtonClicked", "click GameplayScript.HomeButtonClicked");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MinimapFollowsItsTargetAndZoomsWithinBounds()
    {
        // The last 0.02 s is one more frame, after which the map camera is expected over the
        // player.
        Run("wait 3.1", "click ObjectiveDialogScript.OkButtonClicked", "wait 0.02");
        Transform map = Find("MapCamera").transform;
        // The camera takes the player's x and z, 10 and 5, at its own height of 200, with pitch 90
        // and the player's yaw of 30.
        Assert.Equal("(10, 200, 5)", map.position.ToString());
        Assert.Equal("(90, 30, 0)", map.eulerAngles.ToString());
        Camera camera = Find("MapCamera").GetComponent<Camera>();
        Run("click MapScript.zoominScript");
        // The first zoom-in takes the size from 100 to 90; ten more stop at the lower bound of 3,
        // and thirty zoom-outs stop at the upper bound of 300.
        Assert.Equal(90, camera.orthographicSize);
        for (int i = 0; i < 10; i++)
        {
            Run("click MapScript.zoominScript");
        }
        Assert.Equal(3, camera.orthographicSize);
        for (int i = 0; i < 30; i++)
        {
            Run("click MapScript.zoomoutScript");
        }
        Assert.Equal(300, camera.orthographicSize);
    }
}
