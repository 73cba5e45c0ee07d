/*
 * Plays the game through a Device that takes text commands (click, drag, wait, back) and returns
 * the screen as text. Each test checks that screen text along with the console output (ads,
 * analytics, links), PlayerPrefs, Time.timeScale and the static GameVariables. The constructor
 * resets the game variables and captures console output before it builds the Device. Play, Shoot,
 * Miss and Repeat build command sequences on top of Do: Play gets into a stage, Shoot and Miss
 * spend bullets on birds or on empty sky.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state (GameVariables, PlayerPrefs, Time.timeScale): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's device, as a player typing commands would.</summary>
public class GameTests
{
    /// <summary>
    /// Holds every console line written after the constructor's redirect; a test may clear it
    /// partway so that later checks count only new output.
    /// </summary>
    readonly StringWriter said = new StringWriter();
    readonly Device device;

    public GameTests()
    {
        // xUnit makes a new instance for each test but statics carry over, so points, bullets,
        // stage and the rating counter are zeroed here; the rating test relies on reviewCount
        // starting at 0.
        GameVariables.points = GameVariables.bullets = GameVariables.levelNo = GameVariables.reviewCount = 0;
        GameVariables.isZoom = false;
        // Redirected before the Device is built, so the banner and analytics lines it prints at
        // start-up are caught.
        Console.SetOut(said);
        device = new Device();
    }

    /// <summary>
    /// Sends the commands in order and returns only the screen after the last one, or null when
    /// given none.
    /// </summary>
    string Do(params string[] commands)
    {
        string screen = null;
        foreach (var command in commands) screen = device.Do(command);
        return screen;
    }

    /// <summary>From the main menu into a stage, past its objectives screen.</summary>
    string Play(int stage, int unlocked = 1)
    {
        // Set before opening the picker; callers pass an unlocked count of at least the stage,
        // because Select on a locked stage opens LockDialog instead of loading it.
        PlayerPrefs.SetInt("UnlockedLevels", unlocked);
        Do("click Play");
        // Stage 1 needs no Right clicks, stage 3 needs two.
        for (int i = 1; i < stage; i++) Do("click Right");
        Do("click Select");
        return Do("click ObjectivesNext");
    }

    /// <summary>Shoots the still birds in a row, one after another, from where the crosshair is.</summary>
    string Shoot(int birds) => Repeat(birds, "click Fire", "wait 4.1", "drag 10 0");

    /// <summary>Spends bullets on the sky behind the player.</summary>
    string Miss(int shots) => Repeat(shots, "drag 150 0", "click Fire", "wait 4.1");

    /// <summary>
    /// Runs the whole sequence the given number of times; with zero it returns null.
    /// </summary>
    string Repeat(int times, params string[] commands)
    {
        string screen = null;
        for (int i = 0; i < times; i++) screen = Do(commands);
        return screen;
    }

    /// <summary>
    /// Matches the current name, and a shot bird is renamed BirdDead, so a killed bird can no
    /// longer be found under its first name. First throws when nothing matches.
    /// </summary>
    static GameObject Find(string name) => EngineLoop.objects.First(o => o.name == name);

    [Fact]
    public void MainMenuShowsAdsOpensMoreGamesHidesRemoveAdsAndPlays()
    {
        Assert.Contains("[ad] banner shown", said.ToString());
        Assert.Contains("[analytics] started", said.ToString());
        Do("click MoreGames");
        Assert.Contains("[link] more games page opened", said.ToString());
        // A frame has to pass before the menu rereads the remove-ads pref.
        Assert.Contains("RemoveAds", Do("wait 0.1"));
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        Assert.DoesNotContain("RemoveAds", Do("wait 0.1"));
        Assert.StartsWith("LevelSelection:", Do("click Play"));
        Assert.Contains("[ad] interstitial interstitial-on-start", said.ToString());
    }

    [Fact]
    public void BackKeyOpensTheExitDialogWithTimeStopped()
    {
        // Back on the main menu opens the exit dialog and freezes time, and the menu behind it
        // stops taking clicks.
        Assert.Contains("ExitDialog No Yes", Do("back"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("did nothing", Do("click Play"));
        Assert.DoesNotContain("ExitDialog", Do("click No"));
        Assert.Equal(1, Time.timeScale);
        Do("click MoreGames");
        Assert.Contains("[link] more games page opened", said.ToString());
        Assert.Equal("the game quit", Do("back", "click Yes"));
    }

    [Fact]
    public void PickerBrowsesLocksAndLoadsTheStage()
    {
        Assert.DoesNotContain("Lock", Do("click Play"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Contains("Level2 Picture2 Lock", Do("click Right"));
        Assert.Contains("LockDialog", Do("click Select"));
        Assert.Contains("did nothing", Do("click Back"));
        // Ten Rights from stage 1 stop at stage 10; wrapping would have landed on stage 1 again.
        Assert.Contains("Level10 Picture10", Do("click LockOK", "click Right", "click Right", "click Right", "click Right",
            "click Right", "click Right", "click Right", "click Right", "click Right", "click Right"));
        Assert.StartsWith("MainMenu:", Do("click Back"));
        Assert.StartsWith("BhLevel1:", Do("click Play", "click Right", "click Left", "click Select"));
    }

    [Fact]
    public void DraggingTurnsTheCameraOnlyAfterTheObjectivesScreen()
    {
        Do("click Play", "click Select");
        // Drags are ignored while the objectives screen is up.
        Assert.Contains("pitch 0 yaw 0", Do("drag 10 0"));
        Do("click ObjectivesNext");
        // Ten units of drag turn the view 7 degrees, and dragging upward gives a negative pitch.
        Assert.Contains("pitch -7 yaw 7", Do("drag 10 10"));
    }

    [Fact]
    public void ZoomTogglesTheScope()
    {
        Play(1);
        // Zooming shows the scope at fov 20; zooming out removes it and shows White at fov 60.
        Assert.Matches("Scope .*fov 20", Do("click Zoom"));
        Assert.DoesNotContain("White", Do("wait 0.1"));
        Assert.Matches("^(?!.*Scope).*White.*fov 60", Do("click Zoom"));
    }

    [Fact]
    public void ShootingKillsBirdsAndTheScreenShowsPointsAndBullets()
    {
        Assert.Contains("Red", Play(1));
        Assert.Contains("Points=0 Bullets=:  7", Do("wait 0.1"));
        Assert.Contains("Muzzle", Do("click Fire"));
        Assert.Contains("Points=1 Bullets=:  6", Do("wait 0.1"));
        // The first bird sits straight ahead at z 20, which is why a fire with no drag hits it.
        Assert.Equal("BirdDead", EngineLoop.objects.First(o => o.transform.position.x == 0 && o.transform.position.z == 20).name);
        Assert.DoesNotContain("Red", Do("wait 0.1"));
        var pigeon = Find("Pigeon");
        float height = pigeon.transform.position.y;
        // Counting the earlier 0.1 s waits, 4.2 s have passed since the last shot, so the reload
        // has ended. A 40-unit drag is 28 degrees, which points at the pigeon.
        Do("wait 4", "drag 40 0", "click Fire", "wait 1");
        Assert.Equal("BirdDead", pigeon.tag);
        Assert.False(pigeon.GetComponent<BoxCollider>().enabled);
        Assert.True(pigeon.transform.position.y < height - 3);
        // Points stay at 1 because stage 1 does not count the pigeon.
        Assert.Contains("Points=1 Bullets=:  5", Do("wait 0.1"));
    }

    [Fact]
    public void FiringIsBlockedUntilTheReloadEnds()
    {
        Play(1);
        // A reload lasts more than 4 s but no more than 4.1 s, which is why Shoot and Miss wait
        // 4.1.
        Assert.Contains("Bullets=:  6", Do("click Fire", "wait 4", "drag 10 0", "click Fire"));
        Assert.Contains("Bullets=:  5", Do("wait 0.1", "click Fire"));
    }

    [Fact]
    public void BirdsFollowTheirPaths()
    {
        Play(1);
        var crow = Find("Crow").GetComponent<Way_Points>();
        int highest = 0;
        // Waits up to 30 s for the crow to get past node 2 and come back to node 0, which shows
        // that its path loops.
        for (int i = 0; i < 30 && !(highest > 2 && crow.currentNodeIndex == 0); i++)
        {
            Do("wait 1");
            highest = Math.Max(highest, crow.currentNodeIndex);
        }
        Assert.Equal(0, crow.currentNodeIndex);
        Assert.True(highest > 2, "the circling bird came round to its first node");

        // The shot is aimed 7 degrees left, which startles the perched bird.
        Do("drag -10 0", "click Fire");
        var scared = Find("ScaredBirdOnMove");
        float perched = scared.transform.position.y;
        Assert.Equal("ScaredBirdOnMove", scared.tag);
        Do("wait 2");
        Assert.True(scared.transform.position.y > perched + 3, "the startled bird took off");

        // A new path alone leaves the crow still; it moves only once it has a start node.
        crow.setNewPath(Find("ScareBirdPath").GetComponent<PathWay>());
        var held = crow.transform.position;
        Do("wait 1");
        Assert.Equal(0, (crow.transform.position - held).magnitude);
        crow.setCustomStartNode(Find("ScareBirdPath2"));
        Do("wait 0.1");
        // The custom start object picks the node index: ScareBirdPath2 gives 1 here and
        // ScareBirdPath3 gives 2 for the hawk.
        Assert.Equal(1, crow.currentNodeIndex);
        Assert.NotEqual(0, (crow.transform.position - held).magnitude);

        var hawk = new GameObject("Hawk").AddComponent<Way_Points>();
        hawk.path = Find("ScareBirdPath").GetComponent<PathWay>();
        hawk.isCustomStart = true;
        hawk.objectToMoveTowards = Find("ScareBirdPath3").transform;
        Do("wait 0.1");
        Assert.Equal(2, hawk.currentNodeIndex);
    }

    [Fact]
    public void AnEmptyMagazineShortOfTheTargetLosesAndLocksTheControls()
    {
        Play(1);
        // Stage 1 has 7 bullets and a target of 4: three kills, then four misses empty the
        // magazine one kill short.
        Shoot(3);
        // Clearing the log here means the single interstitial counted below belongs to the loss.
        said.GetStringBuilder().Clear();
        string screen = Miss(4);
        Assert.Contains("GameOver LoseHome LoseRestart Retry", screen);
        Assert.Contains("fov 60", Do("wait 1"));
        Assert.Contains("did nothing", Do("click Fire"));
        Assert.Contains("did nothing", Do("click Pause"));
        // Because the screen is the same after a drag as after a wait, the drag did not move the
        // view.
        Assert.Equal(Do("wait 0.1"), Do("drag 10 0"));
        Assert.Single(Regex.Matches(said.ToString(), "\\[ad\\] interstitial"));
        Assert.Contains("[ad] banner shown", said.ToString());
    }

    [Fact]
    public void PauseStopsTimeAndInputThenResumesRestartsOrLeaves()
    {
        Play(1);
        Assert.Contains("PauseDialog", Do("click Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("yaw 0", Do("drag 10 0"));
        Assert.Contains("did nothing", Do("click Fire"));
        Assert.Contains("yaw 7", Do("click Resume", "drag 10 0"));
        // After the 7-degree turn the crosshair lies on the second bird.
        Assert.Contains("Points=1", Do("click Fire"));
        Assert.Matches("Objectives ObjectivesNext \\| Points=0 Bullets=:  7", Do("click Pause", "click Restart"));
        Assert.StartsWith("MainMenu:", Do("click ObjectivesNext", "click Pause", "click MainMenu"));
        // Leaving through the pause menu puts time back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WinAndGameOverMenusMoveOnRestartAndGoHome()
    {
        Play(1);
        // Four kills meet stage 1's target.
        Assert.Contains("LevelComplete", Shoot(4));
        Assert.StartsWith("BhLevel2:", Do("click WinNext"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        Do("click ObjectivesNext");
        // Stage 2 has 7 bullets and a target of 5, so seven misses lose.
        Miss(7);
        Assert.Contains("Bullets=:  7", Do("click LoseRestart"));
        Do("click ObjectivesNext");
        Assert.Contains("GameOver", Miss(7));
        Assert.StartsWith("MainMenu:", Do("click LoseHome"));
    }

    [Theory]
    [InlineData("WinReplay", 1, 2)]
    [InlineData("WinHome", 1, 2)]
    [InlineData("WinNext", 3, 3)]
    public void OnlyTheNewestStageUnlocksTheNext(string button, int unlocked, int after)
    {
        // With 1 unlocked, any win on stage 1 raises the count to 2; with 3 unlocked it stays 3,
        // because only a win on the newest stage raises it.
        Play(1, unlocked);
        Shoot(4);
        Do("click " + button);
        Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void NextAfterTheLastStageGoesToThePicker()
    {
        // Three Nexts in a row, the last into the picker, which has no rating prompt.
        Play(8, 8);
        // The targets are those of stages 8 and 9, and 10 is stage 10's.
        foreach (int target in new[] { 7, 4 })
        {
            Shoot(target);
            Do("click WinNext", "click ObjectivesNext");
        }
        Shoot(10);
        Assert.StartsWith("LevelSelection:", Do("click WinNext"));
        Assert.Equal(1, Time.timeScale);
        // The rating prompt owed for the third Next shows up once Select loads a stage.
        Assert.Contains("RatePrompt", Do("click Select"));
    }

    [Fact]
    public void ObjectivesReviewStopsTimeUntilClosed()
    {
        Play(1);
        Assert.Contains("ObjectivesReview Close", Do("click ObjectivesBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("did nothing", Do("click Fire"));
        Assert.DoesNotContain("ObjectivesReview", Do("click Close"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("yaw 7", Do("drag 10 0"));
    }

    [Fact]
    public void EveryThirdStageReachedThroughNextAsksForARating()
    {
        Play(1);
        // Targets 4 and 5 are those of stages 1 and 2, and the final Shoot(5) wins stage 3, so the
        // third Next brings the prompt.
        foreach (int target in new[] { 4, 5 })
        {
            Shoot(target);
            Do("click WinNext", "click ObjectivesNext");
        }
        Shoot(5);
        Assert.Contains("RatePrompt RateNo Rate", Do("click WinNext"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("did nothing", Do("click Fire"));
        Assert.Contains("Objectives ObjectivesNext", Do("click Rate"));
        Assert.Contains("[link] rating page opened", said.ToString());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RetryReloadsTheStageWithPointsAndZoomCleared()
    {
        Play(1);
        Shoot(1);
        Do("click Zoom");
        // Miss only drags and fires, so the point from the one kill stays until Retry.
        Assert.Contains("Points=1 Bullets=:  0", Miss(6));
        Assert.Contains("Points=0 Bullets=:  7", Do("click Retry"));
        Assert.False(GameVariables.isZoom);
    }

    [Theory]
    [InlineData(1, 7, 4)]
    [InlineData(2, 7, 5)]
    [InlineData(3, 7, 5)]
    [InlineData(4, 10, 8)]
    [InlineData(5, 11, 10)]
    [InlineData(6, 11, 10)]
    [InlineData(7, 8, 8)]
    [InlineData(8, 8, 7)]
    [InlineData(9, 4, 4)]
    [InlineData(10, 10, 10)]
    public void EachStageLosesShortOfItsTargetAndWinsExactlyOnIt(int stage, int bullets, int target)
    {
        // Unlocking exactly up to the stage lets Select load it. For stage 1 (7 bullets, target
        // 4), the test shoots 3 and then misses 7 − 4 + 1 = 4.
        Assert.Contains("Bullets=:  " + bullets, Play(stage, stage));
        Assert.DoesNotContain("LevelComplete", Shoot(target - 1));
        Assert.Contains("GameOver", Miss(bullets - target + 1));
        Do("click Retry", "click ObjectivesNext");
        Assert.Contains("LevelComplete", Shoot(target));
    }

    [Theory]
    [InlineData(1, 4)]
    [InlineData(2, 5)]
    [InlineData(6, 10)]
    [InlineData(8, 7)]
    [InlineData(9, 4)]
    public void StagesThatFilterByNameLeaveOtherBirdsUncounted(int stage, int counted)
    {
        Play(stage, stage);
        // Stage 1 drags 40, which turns 28 degrees past the counted row onto a bird the stage does
        // not count.
        Do("drag " + 10 * counted + " 0", "click Fire");
        Assert.Equal(0, GameVariables.points);
        Assert.Single(EngineLoop.objects, o => o.name == "BirdDead");
    }

    [Theory]
    [InlineData(1, 15)]
    [InlineData(2, 20)]
    [InlineData(3, 10.5)]
    public void PitchIsClampedPerStage(int stage, double lowest)
    {
        Play(stage, stage);
        // A downward drag of 100 would be +70 degrees, so it is clamped to the stage's lowest
        // pitch. The trailing space stops 15 from matching 150.
        Assert.Contains("pitch " + lowest + " ", Do("drag 0 -100"));
        // Dragging 300 upward goes past the top, which is clamped at −65 on every stage tested.
        Assert.Contains("pitch -65 ", Do("drag 0 300"));
    }
}
