/*
 * xUnit checks of the Levels scene, driven by command lines in the syntax of Program.Command and
 * judged by the objects' state afterwards. Each check opens a scene with some saved values preset,
 * then chains the helpers: FromMenu walks the menu into level 1, Park clears the objective and
 * boards at the parking stop, Complete goes on to finish at the final stop, and Fail lets the
 * clock run out. Waits are chosen just past each delay seen in the scene, in frames of 1/50 s.
 */
using System.Linq;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 13 to 22 of ../shared/jobs.md, in the scene "Levels".
public class LevelJobs : Run
{
    /// <summary>
    /// Only the current level is shown, so each name resolves to that level's active stop and
    /// passengers.
    /// </summary>
    static readonly string[] Board = { "enter BoardingTrigger Passenger1", "enter BoardingTrigger Passenger2", "enter BoardingTrigger Passenger3" };

    static Rigidbody Bus => Find("Bus").GetComponent<Rigidbody>();

    static string TimeText => Find("TimeText").GetComponent<Text>().text;

    static bool Enabled(string image) => Find(image).GetComponent<Image>().enabled;

    // From the menu, where the ads are set up, into level 1.
    static void FromMenu() => Type("MainMenuScriptNew.PlayButtonClicked", "LevelSelectionScript.LevelButtonClicked 0",
        "LevelSelectionScript.Playclick", "LevelSelctSetting.okbttn", "BusSelectionScript.BusButtonClicked 0");

    static void Park()
    {
        // The bus must stay in the zone between 0.6 and 1.1 s before it is held, so 1.1 s is
        // waited before the doors are opened.
        Type("ObjectiveDialogScript.OkButtonClicked", "enter ParkingZone BusBody", "wait 1.1", "ParkingPositionScript.DoorOpenButtonClicked");
        Type(Board);
        // The main camera returns between 2.9 and 3.1 s after boarding, so 3.1 s covers it.
        Type("wait 3.1");
    }

    static void Complete()
    {
        Park();
        // At the final stop the bus is held by 1.1 s and the doors are open by 2.7 s; the complete
        // dialog follows 2.1 s after boarding.
        Type("enter FinalStop1 BusBody", "wait 2.7");
        Type(Board);
        Type("wait 2.1");
    }

    /// <summary>
    /// 95 s is past the 90 s that level 1 allows.
    /// </summary>
    static void Fail() => Type("ObjectiveDialogScript.OkButtonClicked", "wait 95");

    [Fact]
    public void TheChosenLevelIsSetUp()
    {
        Open("Levels", ("CurrentLevel", 3));
        Assert.True(Shown("Level3"));
        Assert.DoesNotContain(new[] { 1, 2, 4, 5, 6, 7, 8, 9, 10 }, i => Shown("Level" + i));
        Assert.Equal(Find("SpawnPoint").transform.position, Find("Bus").transform.position);
        Assert.Equal(Find("SpawnPoint").transform.rotation, Find("Bus").transform.rotation);
        Assert.Equal("Level 3", Find("LevelText").GetComponent<Text>().text);
        // Level 3 pays 3000 and allows 90 + 30 × 2 = 150 s.
        Assert.Equal("3000", Find("RewardText").GetComponent<Text>().text);
        Assert.Equal(150, GameplayScript.LevelTime);
    }

    [Fact]
    public void ALevelOutsideOneToTenGoesBackToTheMenu()
    {
        Open("Levels", ("CurrentLevel", 11));
        // Index 0 is the menu scene, as Program.Open registers it.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ObjectiveOkStartsTheGame()
    {
        Open("Levels");
        Assert.True(Bus.isKinematic);
        Assert.False(Shown("LeftButton") || Shown("CrashTrigger"));
        Type("ObjectiveDialogScript.OkButtonClicked");
        Assert.True(Shown("GamePanel") && GameplayScript.isGameStarted);
        Assert.False(Shown("ObjectiveDialog") || Bus.isKinematic);
    }

    [Fact]
    public void TimerCountsDownOnceStarted()
    {
        Open("Levels");
        Type("wait 1");
        Assert.Equal("", TimeText);
        Type("ObjectiveDialogScript.OkButtonClicked", "wait 25");
        // Level 1 allows 90 s; after the OK frame and 25 s the text reads 1 : 04, and ten seconds
        // later 0 : 54, in minutes and two-digit seconds.
        Assert.Equal("1 : 04", TimeText);
        Type("wait 10");
        Assert.Equal("0 : 54", TimeText);
    }

    [Theory]
    [InlineData(1, new[] { "LeftButton", "RightButton", "Pedals" })]
    [InlineData(2, new[] { "SteeringWheel", "Pedals" })]
    [InlineData(3, new[] { "Pedals" })]
    public void GameButtonsFollowTheControlsSetting(int controls, string[] shown)
    {
        // Controls 1 shows both arrows with the pedals, 2 the wheel with the pedals, and 3 only
        // the pedals.
        Open("Levels", ("Controls", controls));
        Type("GameplayScript.ShowGameButtons");
        Assert.Equal(shown, new[] { "LeftButton", "RightButton", "SteeringWheel", "Pedals" }.Where(Shown));
    }

    [Fact]
    public void TimeOutFailsTheLevelOnce()
    {
        Open("Levels");
        // 89.9 s plus the OK frame is still under the 90 s limit, and 0.2 s more passes it.
        Type("ObjectiveDialogScript.OkButtonClicked", "wait 89.9");
        Assert.False(Enabled("failImg"));
        Type("wait 0.2");
        Assert.True(Enabled("failImg"));
        Type("wait 1");
        Assert.True(Shown("PleaseWait") && Bus.isKinematic);
        Assert.False(Enabled("failImg"));
        Type("wait 1");
        Assert.True(Shown("FailDialog") && Flag("FailPanel", "Show"));
        Assert.False(Shown("PleaseWait"));
        Assert.Contains("Ad: Google interstitial", Output);
        Assert.Contains("Sound: LevelFailSound", Output);
        Assert.Equal(1, Time.timeScale);
        Type("wait 2");
        Assert.Equal(0, Time.timeScale);
        // The fail sequence runs over several frames, yet GameOver is printed exactly once.
        Assert.Single(Output.Split('\n'), line => line.Trim() == "GameOver");
    }

    [Fact]
    public void PassengersBoardAtTheParkingStop()
    {
        // With SelectedBus 2 the bus's destination is FinalStop2, checked once boarding is done.
        Open("Levels", ("SelectedBus", 2));
        Type("ObjectiveDialogScript.OkButtonClicked", "enter ParkingZone BusBody", "wait 0.5", "exit ParkingZone BusBody");
        Assert.False(Shown("ParkingGauge"));
        Type("enter ParkingZone BusBody", "wait 0.6");
        Assert.False(Bus.isKinematic);
        Type("wait 0.5");
        Assert.True(Bus.isKinematic && Shown("Parking Camera") && Shown("OpenGateButton"));
        Assert.False(Shown("Main Camera"));
        // The bus is moved onto level 1's zone at (30, 0, 40), raised to y 1.
        Assert.Equal(new Vector3(30, 1, 40), Find("Bus").transform.position);
        Type("ParkingPositionScript.DoorOpenButtonClicked");
        Assert.True(Flag("Bus", "open") && Flag("Passenger3", "walk") && Find("Passenger3").GetComponent<splineMove>().enabled);
        Type(Board);
        Assert.True(Flag("Bus", "close"));
        Type("wait 2.9");
        Assert.False(Shown("Main Camera"));
        Type("wait 0.2");
        Assert.True(Shown("Main Camera") && Shown("FinalStop2"));
        Assert.False(Bus.isKinematic || Shown("Parking Camera") || Shown("FinalStop1") || Shown("ParkingZone"));
    }

    [Fact]
    public void ThreeArrivalsAtTheFinalStopCompleteTheLevel()
    {
        // Level 2 pays 2000, so cash goes from 500 to 2500, and totalLevels rises from 2 to 3
        // because the finished level equals it.
        Open("Levels", ("CurrentLevel", 2), ("totalLevels", 2), ("UserCash", 500));
        Park();
        Type("enter FinalStop1 BusBody", "wait 1.1");
        Assert.True(Bus.isKinematic && Shown("Parking Camera"));
        Assert.Equal(new Vector3(100, 1, 80), Find("Bus").transform.position);
        Assert.False(Shown("Passenger1"));
        Type("wait 1.6");
        Assert.True(Flag("Bus", "open") && Flag("Passenger1", "walk"));
        Type(Board);
        Assert.True(Enabled("completeImg"));
        Type("wait 1");
        Assert.True(Shown("PleaseWait"));
        Type("wait 1.1");
        Assert.True(Shown("CompleteDialog") && Flag("CompletePanel", "Show"));
        Assert.Contains("Ad: Google interstitial", Output);
        Assert.Contains("Sound: LevelCompleteSound", Output);
        Assert.Equal(new[] { 2500, 3 }, new[] { "UserCash", "totalLevels" }.Select(Saved));
    }

    [Fact]
    public void ReplayingALevelUnlocksNothing()
    {
        Open("Levels", ("CurrentLevel", 1), ("totalLevels", 3));
        Complete();
        // With no cash preset, level 1 pays 1000, and totalLevels stays at 3 because level 1 is
        // below it.
        Assert.Equal(new[] { 1000, 3 }, new[] { "UserCash", "totalLevels" }.Select(Saved));
    }

    [Fact]
    public void CompleteDialogGoesOnOrHome()
    {
        Open("Levels", ("CurrentLevel", 9));
        Complete();
        // Next from level 9 leads to level 10; Next after level 10 goes back to the menu.
        Type("wait 2", "GameCompleteScript.NextButtonClicked");
        Assert.True(Shown("Level10"));
        Assert.Equal(1, Time.timeScale);
        Complete();
        Type("GameCompleteScript.NextButtonClicked");
        Assert.Equal(0, Application.loadedLevel);
        Open("Levels");
        Complete();
        Type("wait 2", "GameCompleteScript.HomeButtonClicked");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FailDialogRestartsOrGoesHome()
    {
        Open("Levels", ("CurrentLevel", 1));
        Fail();
        Type("GameFailScript.RestartButtonClicked");
        Assert.True(Shown("Level1") && Shown("ObjectiveDialog"));
        Assert.Equal(1, Time.timeScale);
        Fail();
        Type("GameFailScript.HomeButtonClicked");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheTimerAndResumeRunsIt()
    {
        Open("Levels");
        Type("ObjectiveDialogScript.OkButtonClicked", "GameplayScript.ShowGameButtons", "PauseMenuScript.PauseButtonClicked");
        string paused = TimeText;
        Assert.True(Shown("PauseDialog") && Flag("PausePanel", "Show"));
        Assert.False(Shown("LeftButton"));
        Type("wait 1", "PauseMenuScript.ResumeButtonClicked");
        // The timer text must be unchanged after a second of pause plus the Resume frame, and must
        // have moved three seconds later.
        Assert.Equal(paused, TimeText);
        Type("wait 3");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("LeftButton"));
        Assert.False(Shown("PauseDialog"));
        Assert.NotEqual(paused, TimeText);
        Type("PauseMenuScript.PauseButtonClicked", "wait 2.1");
        // timeScale reads 0 once 2.1 s have passed since pausing.
        Assert.Equal(0, Time.timeScale);
        Type("PauseMenuScript.RestartButtonClicked");
        Assert.True(Shown("ObjectiveDialog"));
        Assert.Equal(1, Time.timeScale);
        Type("PauseMenuScript.PauseButtonClicked", "PauseMenuScript.HomeButtonClicked");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(PauseMenuScript.isGamePaused);
    }

    [Fact]
    public void WatchingTheVideoContinuesFromTheStart()
    {
        Open("Selection MLB");
        FromMenu();
        Park();
        Type("enter CrashTrigger BusBody");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("ContinueDialog"));
        Type("GameplayScript.VideoButtonClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("ContinueDialog") || Shown("Monster Cars"));
        // Continuing puts the bus back at level 1's spawn point, (5, 1, 10), held for under 0.5 s
        // with the camera controller off.
        Assert.Equal(new Vector3(5, 1, 10), Find("Bus").transform.position);
        Assert.True(Bus.isKinematic);
        Assert.False(Find("Main Camera").GetComponent<VehicleCameraController>().enabled);
        Type("wait 0.5");
        Assert.False(Bus.isKinematic);
        Assert.True(Find("Main Camera").GetComponent<VehicleCameraController>().enabled);
    }

    [Fact]
    public void ResetButtonOrNoAfterACrash()
    {
        Open("Selection MLB");
        FromMenu();
        Park();
        Type("enter CrashTrigger BusBody", "RsetScript.no");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("ContinueDialog"));
        // No closes the dialog with the bus still at the parking zone; Rsetbtn then returns it to
        // the spawn point.
        Assert.Equal(new Vector3(30, 1, 40), Find("Bus").transform.position);
        Type("GameplayScript.Rsetbtn", "wait 0.5");
        Assert.Equal(new Vector3(5, 1, 10), Find("Bus").transform.position);
        Assert.False(Bus.isKinematic || Shown("Monster Cars"));
        Type("GameplayScript.Rsetbtn", "wait 0.5");
        Assert.False(Bus.isKinematic);
    }
}
