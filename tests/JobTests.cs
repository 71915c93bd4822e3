/*
 * Drives the example scene through Example.Run and Example.Status, then checks the status line,
 * the captured console log and the saved prefs. The constructor resets every static the scripts
 * keep and the saved prefs, captures the console, then starts scene 1. xUnit makes a new instance
 * for each test, so each one begins from that state. Tests share those statics, the scene list and
 * the prefs file, so parallel runs are turned off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene 1 afresh, with no saved prefs and the statics as at launch, and drives it with
// the example's commands.
public class JobTests
{
    /// <summary>
    /// Tags of the six ball prefabs, in the order Example builds them.
    /// </summary>
    static readonly string[] Balls = { "Ball", "Ball1", "Ball2", "Ball3", "Ball4", "FireBall" };
    /// <summary>
    /// Receives everything written to the console, including Debug.Log lines such as sounds and
    /// headset messages.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        // Deletes the prefs file too, so a high score from an earlier test or run cannot carry
        // over.
        PlayerPrefs.DeleteAll();
        GameState.landings = 0;
        GameState.PlayerToDestination = false;
        BallThrough.scored = false;
        Speedcontroller.speedcount = 0;
        SpeedBar.SpeedCoundDown = 0;
        Time.timeScale = 1;
        OVRManager.isHmdPresent = true;
        OVRPlugin.powerSaving = false;
        // Redirected before Start, so nothing printed during the first build is lost.
        Console.SetOut(log);
        Example.Start();
    }

    /// <summary>
    /// The status is taken only after the last command; with no commands, it just reads the current
    /// status and runs no frame.
    /// </summary>
    static string Run(params string[] commands)
    {
        foreach (string command in commands) Example.Run(command);
        return Example.Status();
    }

    static Transform Find(string tag)
    {
        // Throws if no active scene object has the tag, since FindWithTag then gives null.
        return GameObject.FindWithTag(tag).transform;
    }

    static float Speed(string tag)
    {
        return Find(tag).GetComponent<Rigidbody>().velocity.z;
    }

    [Fact]
    public void PlayHidesMenuWalksThrowerToSpotAndStartsClock4SecondsLater()
    {
        // 3.9 s is 195 frames, just short of the 4-second delay, so the clock still shows 100; 0.7
        // s more brings it to 4.6 s.
        Assert.Contains("time=100 points=0 high=0 end=0 best=0 fps=FPS :50 menu=off gameover=off player=(0.00, 0.89, 5.75)", Run("play", "wait 3.9"));
        string status = Run("wait 0.7");
        Assert.Contains("time=99 ", status);
        Assert.Contains("player=(0.00, 0.89, 6.00)", status);
    }

    [Fact]
    public void ClockCountsDownThenPlaysTimeUpSavesHighScoreAndShowsGameOver()
    {
        // 14 s after play, less the 4-second delay, leaves 10 s counted, so 100 becomes 90.
        Assert.Contains("time=90 ", Run("play", "wait 14"));
        string status = Run("click", "enter Net Ball", "wait 90");
        Assert.Contains("time=0 ", status);
        Assert.Contains("gameover=on", status);
        // Exactly one log line is the time-up sound, so it plays once however far the wait runs
        // past zero.
        Assert.Single(log.ToString().Split('\n'), "sound time up");
        // The one ball in the net scored 3, and that is the score saved at time-up.
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore", 0));
    }

    [Fact]
    public void OnceTimeIsUpBarAndClockStayStillAndClickThrowsNothing()
    {
        string over = Run("play", "wait 105");
        // The status must be identical after another second and a click.
        Assert.Equal(over, Run("wait 1", "click"));
    }

    [Fact]
    public void SpeedBarSweepsArrowWithSpeedCountdownAndHaltsDuringThrow()
    {
        Run("play", "wait 4");
        float least = 0, most = 0;
        for (int frame = 0; frame < 100; frame++)
        {
            Run("wait 0.02");
            least = Math.Min(least, Find("Arrow").position.x);
            most = Math.Max(most, Find("Arrow").position.x);
            // On every frame, the countdown is -1.5 times the arrow's x, to three decimals.
            Assert.Equal(-1.5f * Find("Arrow").position.x, SpeedBar.SpeedCoundDown, 3);
        }
        Assert.InRange(most, 0.54f, 0.57f);
        Assert.InRange(least, -0.52f, -0.49f);
        string status = Run("click");
        // Cuts the status from "arrow=" up to " speed", which covers the arrow and bar, and
        // requires the same text a second after the click.
        Assert.Contains(status.Substring(status.IndexOf("arrow=")).Split(" speed")[0], Run("wait 1"));
    }

    [Fact]
    public void SpeedZonesSetThrowSpeedAndOtherTagsKeepIt()
    {
        // Each "enter" runs one frame; stand is not a speed zone, so fast's 8.20 stays.
        Assert.Contains("speed=5.50", Run("enter Arrow slow"));
        Assert.Contains("speed=7.50", Run("enter Arrow good"));
        Assert.Contains("speed=8.20", Run("enter Arrow fast", "enter Arrow stand"));
    }

    [Fact]
    public void ThrowLaunchesNextBallWithSpeedPlusThrowerOffsets()
    {
        // From the spot at x 0, z 6, both offsets are 0, so the ball leaves at the good speed of
        // 7.5, straight along z.
        Assert.EndsWith("balls=Ball(0.00, 0.00, 7.50)", Run("play", "wait 4.5", "enter Arrow good", "click"));
        Run("enter Net Ball", "touch floor Ball");
        Vector3 at = Find("Player").position;
        Run("click");
        // Scoring moved the thrower, so the expected speed adds |x| / 5 and (z - 6) / 4 to 7.5; at
        // x 2, z 6, that would be 7.9.
        Assert.Equal(7.5f + Math.Abs(at.x) / 5 + (at.z - 6) / 4, Speed("Ball1"), 4);
    }

    [Fact]
    public void NoThrowFromMenuNorWhileBallInFlight()
    {
        Assert.EndsWith("balls=", Run("click"));
        // With no speed zone entered, the speed is 0; the second click finds a ball in flight and
        // adds none.
        Assert.EndsWith("balls=Ball(0.00, 0.00, 0.00)", Run("play", "wait 4.5", "click", "click"));
    }

    [Fact]
    public void SidewaysOffsetCountsTheSameOnEitherSide()
    {
        Run("play", "wait 4.5", "click", "touch floor Ball");
        Find("Player").position = new Vector3(-2, 0.89f, 6);
        Run("click", "touch floor Ball1");
        Find("Player").position = new Vector3(2, 0.89f, 6);
        Run("click");
        // The speed is 0 here, so each side gets 0 + 2 / 5 + (6 - 6) / 4 = 0.4.
        Assert.Equal(0.4f, Speed("Ball1"), 4);
        Assert.Equal(0.4f, Speed("Ball2"), 4);
    }

    [Fact]
    public void SeventhThrowIsFirstPrefabAgain()
    {
        Run("play", "wait 4.5");
        foreach (string ball in Balls) Run("click", "touch floor " + ball);
        Run("click");
        // The newest object is last in the scene list; six throws use up the six prefabs, and the
        // seventh is a copy of Ball again, tag included.
        Assert.Equal("Ball", PlayerLoop.objects[PlayerLoop.objects.Count - 1].tag);
    }

    [Fact]
    public void BallInNetScoresAndMovesThrower()
    {
        string status = Run("play", "wait 4.5", "click", "enter Net Ball");
        Assert.Contains("points=3 ", status);
        Assert.DoesNotContain("player=(0.00, 0.89, 6.00)", status);
        Run("touch floor Ball");
        foreach (string ball in Balls[1..]) Run("click", "enter Net " + ball, "touch floor " + ball);
        // The other five balls in the net bring the 3 points up to 20.
        Assert.Contains("points=20 ", Run());
    }

    [Fact]
    public void TagThatIsNoBallAddsNothing()
    {
        Assert.Contains("points=0 ", Run("play", "wait 4.5", "enter Net stand", "wait 0.02"));
        Assert.Contains("player=(0.00, 0.89, 6.00)", Run());
    }

    [Fact]
    public void BallContactsPlaySoundsAndFloorAllowsNextThrow()
    {
        Run("play", "wait 4.5", "click", "enter stand Ball", "touch Hoop Ball", "click");
        // Stand and hoop contacts do not free the next throw, so that click threw nothing.
        Assert.Null(GameObject.FindWithTag("Ball1"));
        Run("touch floor Ball", "click");
        Assert.NotNull(GameObject.FindWithTag("Ball1"));
        Assert.Contains("sound stand\nsound hoop\nsound floor", log.ToString());
    }

    [Fact]
    public void FourthBallLandingMovesThrowerBouncesDoNotCount()
    {
        Run("play", "wait 4.5", "click", "touch floor Ball", "click", "touch floor Ball", "click");
        // A second floor touch by Ball counts only once, so the third click threw nothing.
        Assert.Null(GameObject.FindWithTag("Ball2"));
        // Repeated touches by Ball and Ball1 are not new landings; three balls have landed, and
        // the thrower has not moved.
        Assert.Contains("player=(0.00, 0.89, 6.00)", Run("touch floor Ball1", "touch floor Ball1", "click", "touch floor Ball2", "touch floor Ball"));
        // Ball3 is the fourth landing, and the thrower moves.
        Assert.DoesNotContain("player=(0.00, 0.89, 6.00)", Run("click", "touch floor Ball3"));
    }

    [Fact]
    public void FloorHitDestroysBallThrownThreeBefore()
    {
        Run("play", "wait 4.5");
        foreach (string ball in Balls[..3]) Run("click", "touch floor " + ball);
        Run("click", "touch floor Ball3");
        // After four landings, the first ball is gone while the second remains.
        Assert.Null(GameObject.FindWithTag("Ball"));
        Assert.NotNull(GameObject.FindWithTag("Ball1"));
    }

    [Fact]
    public void HighScoreFollowsPointsIsSavedAndReadBackAtNextStart()
    {
        Assert.Contains("high=3 ", Run("play", "wait 4.5", "click", "enter Net Ball", "wait 0.02"));
        Run("wait 100");
        // Rebuilds the scene with the statics and loaded prefs kept, as a second launch would; the
        // high score comes back from PlayerPrefs.
        Example.Start();
        Assert.Contains("points=0 high=3 ", Run("wait 0.02"));
    }

    [Fact]
    public void SavedHighScoreShowsAtStartAndFewerPointsDoNotLowerIt()
    {
        // Set before the first frame, so the scripts' Start already sees 5.
        PlayerPrefs.SetInt("HighScore", 5);
        Assert.Contains("points=0 high=5 ", Run("wait 0.02"));
        Assert.Contains("points=3 high=5 ", Run("play", "wait 4.5", "click", "enter Net Ball", "wait 0.02"));
    }

    [Fact]
    public void RestartSavesHighScoreAndReloadsScene()
    {
        Run("play", "wait 4.5", "click", "enter Net Ball", "wait 5");
        string status = Run("restart");
        Assert.Contains("time=100 points=0 high=3 ", status);
        Assert.Contains("menu=on gameover=off player=(0.00, 0.89, -4.00)", status);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore", 0));
    }

    [Fact]
    public void EscapeAsksConfirmQuit()
    {
        Run("key Escape");
        Assert.Contains("headset: confirm quit", log.ToString());
    }

    [Fact]
    public void FpsReadoutShowsFrameRateOrPause()
    {
        // One frame every 0.02 s is 50 frames a second.
        Assert.Contains("fps=FPS :50 ", Run("wait 0.2"));
        Time.timeScale = 0.5f;
        // With timeScale at 0.5, the readout shows Pause instead of a rate.
        Assert.Contains("fps=Pause ", Run("wait 0.6"));
    }

    [Fact]
    public void PowerModeSetsLevelsAndLogsPowerSave()
    {
        Run("button X", "powersave", "wait 10.1");
        Assert.Contains("headset: cpu level 0\nheadset: gpu level 1", log.ToString());
        Assert.Contains("POWER SAVE MODE ACTIVATED", log.ToString());
    }

    [Fact]
    public void PowerModeWithNoHeadsetChangesNoLevel()
    {
        Run("nohmd", "button X");
        Assert.DoesNotContain("cpu level", log.ToString());
    }

    [Fact]
    public void ButtonBFlipsMonoscopicAtEachPress()
    {
        Run("button B", "button B");
        Assert.Contains("headset: monoscopic True\nheadset: monoscopic False", log.ToString());
    }

    [Fact]
    public void ButtonYRecentersPose()
    {
        Run("button Y");
        Assert.Contains("headset: recenter pose", log.ToString());
    }

    [Fact]
    public void WaitCursorSpinsMinus60DegreesASecondAboutZ()
    {
        Run("wait 1");
        // 1 s is 50 frames, so -60 degrees works out to -1.2 per frame.
        Assert.Equal(-60, Find("WaitCursor").rotation.eulerAngles.z, 3);
    }
}
