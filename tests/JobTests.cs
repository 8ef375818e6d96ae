// What a player does, one test each, and the cases that its rules rest on, driven through the
// example's scenes and typed commands over the scripts of src/.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Shot drags 200 pixels right and 500 up, about 539 pixels, far longer than the 15 pixels that
    /// TapOf15PixelsDoesNotKick finds too short.
    /// </summary>
    const string Shot = "swipe 900 200 1100 700", Retry = "click LoadCurrentLevel";
    /// <summary>
    /// Collects every printed line, so tests can count sounds, triggers and other effects.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // Prefs and the ad flag are reset and the output redirected before Start, so the intro
        // begins on clean state and its lines are captured too.
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        System.Console.SetOut(output);
        Host.Start();
    }

    static void Run(params string[] lines)
    {
        // Each command runs its own frame, except wait, which runs its count, and quit.
        foreach (var line in lines) Host.Command(line);
    }

    /// <summary>From the intro, loads the level of that button and shoots.</summary>
    static void Kick(string level = "A") => Run("end Intro", $"click {level}_Position", Shot, "wait 1");

    /// <summary>
    /// Counts lines printed since this test's constructor, matched whole.
    /// </summary>
    int Count(string line) => output.ToString().Split('\n').Count(l => l == line);
    static string Scene => SceneManager.GetActiveScene().name;
    static IEnumerable<T> All<T>() => Engine.objects.SelectMany(o => o.GetComponents<T>());
    static UIManager UI => UIManager.instance;
    /// <summary>
    /// Reads the velocity that the stub's AddRelativeForce sets, which stays until another impulse.
    /// </summary>
    static Vector3 BallVelocity => BallController.instance.gameObject.GetComponent<Rigidbody>().velocity;
    /// <summary>
    /// The keeper's animator sits on the child object BuildKick made, reached through the collision
    /// script's field.
    /// </summary>
    static Animator Keeper => GoalKeeperColision.instance.GoalKeeperAnim.GetComponent<Animator>();

    [Fact]
    public void IntroEndLoadsMainMenu()
    {
        Assert.Equal("Intro", Scene);
        Run("end Intro");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void LevelButtonsLoadTheirScenes()
    {
        Run("end Intro");
        // Ten buttons, A for the penalty kick and the rest named after their free kick positions;
        // each is clicked from the menu and left through LoadMainMenu.
        foreach (var p in "A B1 B2 C D1 D2 D3 D4 E1 E2".Split())
        {
            var scene = p == "A" ? "Penalty Kick" : $"Free Kick at {p} Position";
            Run($"click {p}_Position");
            Assert.Equal(scene, Scene);
            Assert.Equal(scene, GameManager.instance.m_Scene.name);
            Run("click LoadMainMenu");
        }
    }

    [Fact]
    public void PlayerNameIsSavedAndShown()
    {
        Run("end Intro");
        var menu = All<MenuManager>().First();
        Assert.Equal("", menu.player_name.text);
        Run("type Ana", "click UpdatePlayerName");
        Assert.Equal("UPDATE NAME SUCCESSFULLY", menu.update_result_info.text);
        // Leaving for a level and coming back rebuilds the menu, so the name shown next must come
        // from what UpdatePlayerName saved.
        Run("click A_Position", "click LoadMainMenu");
        menu = All<MenuManager>().First();
        Assert.Equal("Ana", menu.player_name.text);
        Run("click LoadPanel_UpdatePlayerName");
        Assert.True(menu.UpdatePanel.activeSelf && !menu.Level_panel.activeSelf);
        Run("click LoadMap");
        Assert.True(menu.Level_panel.activeSelf && !menu.UpdatePanel.activeSelf);
    }

    [Fact]
    public void PremiumMessagePlaysThenHides()
    {
        // Clicking plays the message's state; ending it runs inactivepanel's OnStateExit, which is
        // expected to hide it.
        Run("end Intro", "click LoadPaidMessage_Panel");
        var message = All<MenuManager>().First().ProMessageOnly;
        Assert.Equal("getfullver", message.GetComponent<Animator>().state);
        Run("end PremiumMessage");
        Assert.False(message.activeSelf);
    }

    [Fact]
    public void BuyOpensTheStoreThenQuits()
    {
        Run("end Intro", "click Open_BUY_URL");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.SelreRex.europenaltyfreekick\nquit\n", output.ToString());
        // Application.Quit set the flag; clearing it shows that QuitGame sets it again.
        Engine.quit = false;
        Run("click QuitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void KickSceneStarts()
    {
        // The click runs one frame and wait 0.4 twenty more, so the intro sound comes later than
        // 0.42 seconds into the level and no later than 1.02.
        Run("end Intro", "click A_Position", "wait 0.4");
        Assert.Equal(0, Count("sound Coitrongtai 0.5"));
        Run("wait 0.6");
        Assert.Equal(1, Count("sound Coitrongtai 0.5"));
        // The penalty ball in play is a clone of the prefab; in free kicks further down it is the
        // scene's own ball.
        Assert.Equal("Ball(Clone)", BallController.instance.gameObject.name);
        Assert.Equal("PENALTY KICK MODE", UI.scenename1.text);
        Assert.True(UI.TimePanel.activeSelf);
        Assert.Equal("1/10 seconds", UI.ClockText.text);
        Run("click LoadMainMenu", "click B1_Position");
        Assert.Same(GameController.instance.Ball_obj, BallController.instance.gameObject);
        Assert.Equal("FREE KICK AT B1 POSITION MODE", UI.scenename3.text);
        Assert.Equal(new[] { "Idle", "Idle", "Idle", "Idle" }, All<player_controler>().Select(p => p.gameObject.GetComponent<Animator>().state));
    }

    [Fact]
    public void SwipeKicksTowardItsEnd()
    {
        Run("end Intro", "click A_Position", Shot);
        Assert.False(UI.handpointguide.activeSelf);
        Assert.Equal("Penalty Kick", GameController.instance.SoccerPlayer.GetComponent<Animator>().state);
        // Half a second after the swipe the kick sound has played but the ball has not moved; it
        // has its velocity by the full second.
        Run("wait 0.5");
        Assert.Equal(1, Count("sound KickSound 0.2"));
        Assert.Equal(Vector3.zero, BallVelocity);
        Run("wait 0.5");
        // The expected direction runs from the ball to the world point under the swipe's end at a
        // depth of 30.
        var toward = Camera.main.ScreenToWorldPoint(new Vector3(1100, 700, 30)) - BallController.instance.transform.position;
        // Bounds widened by 0.001 for float error.
        Assert.InRange(BallVelocity.magnitude, 9.999f, 19.001f);
        Assert.InRange(Vector3.Distance(BallVelocity.normalized, toward.normalized), 0, 0.001f);
        Assert.False(UI.TimePanel.activeSelf);
    }

    [Fact]
    public void SecondSwipeBeforeTheKickKicksNoMore()
    {
        // The second swipe lands 0.3 seconds after the first, before the kick; only one run-up,
        // one kick sound and one impulse are expected.
        Run("end Intro", "click A_Position", Shot, "wait 0.3", Shot, "wait 1");
        Assert.Equal(1, Count("SoccerPlayer plays Penalty Kick"));
        Assert.Equal(1, Count("sound KickSound 0.2"));
        Assert.InRange(BallVelocity.magnitude, 9.999f, 19.001f);
    }

    [Fact]
    public void TapOf15PixelsDoesNotKick()
    {
        // From (900, 200) to (909, 212) is 9 by 12 pixels, a drag of exactly 15.
        Run("end Intro", "click A_Position", "swipe 900 200 909 212", "wait 1");
        Assert.Equal(Vector3.zero, BallVelocity);
        Assert.Null(GameController.instance.SoccerPlayer.GetComponent<Animator>().state);
    }

    [Theory]
    [InlineData("LongRight", "LongRight", "(0.00, 0.00, 120.00)")]
    [InlineData("LongLeft", "LongLeft", "(0.00, 0.00, -120.00)")]
    [InlineData("ShortRight", "ShortRight", "(0.00, 0.00, 100.00)")]
    [InlineData("ShortLeft", "ShortLeft", "(0.00, 0.00, -100.00)")]
    [InlineData("Top", "Top", "(0.00, 70.00, 0.00)")]
    [InlineData("Low", "KickOut", "(0.00, 0.00, 0.01)")]
    public void OnlyTheFirstDiveZoneMovesTheKeeper(string zone, string trigger, string velocity)
    {
        Kick();
        // The tested zone is entered first and then all six in turn, repeating it; only the first
        // sets a trigger and a velocity, Low giving KickOut and an almost still keeper.
        Run("enter " + zone, "enter LongRight", "enter LongLeft", "enter ShortRight", "enter ShortLeft", "enter Top", "enter Low");
        Assert.Equal(new[] { trigger }, Keeper.triggers);
        // Compared as text, through the stub's two-decimal format.
        Assert.Equal(velocity, GoalKeeperColision.instance.gameObject.GetComponent<Rigidbody>().velocity.ToString());
    }

    [Fact]
    public void DiveEndMovesTheKeeperToWhereTheDiveLeftIt()
    {
        Kick();
        Run("enter LongRight");
        // Stands in for the dive animation having moved the child three units to the side.
        Keeper.transform.localPosition = new Vector3(3, 0, 0);
        Run("end GoalKeeperAnim");
        // Ending the state is expected to move the keeper by the child's offset and zero the
        // child.
        Assert.Equal(new Vector3(3, 0, 11), GoalKeeperColision.instance.transform.position);
        Assert.Equal(Vector3.zero, Keeper.transform.localPosition);
        Assert.Equal("Goalkeeper Miss", Keeper.state);
    }

    [Fact]
    public void GoalShowsTheScorePanel()
    {
        PlayerPrefs.SetString("player_name", "Ana");
        Kick();
        // A goal is expected to play its sound, trigger the keeper's Loss and take the keeper's
        // collision object out of the active scene.
        Run("enter Goal");
        Assert.Equal(1, Count("sound GoalSound 0.5"));
        Assert.Equal("Loss", Keeper.triggers.Last());
        Assert.Null(GameObject.FindGameObjectWithTag("GoalKeeperCollision"));
        // The score panel appears between 0.52 and 1.02 seconds after the goal, and its buttons
        // 0.3 seconds later.
        Run("wait 0.5");
        Assert.False(UI.ScorePanel.activeSelf);
        Run("wait 0.5");
        Assert.True(UI.ScorePanel.activeSelf);
        Assert.Equal("Player: Ana", UI.playername.text);
        Assert.Equal("1", UI.total_goals_value.text);
        Assert.False(UI.retry_button.activeSelf);
        Run("wait 0.3");
        Assert.True(UI.retry_button.activeSelf && UI.bottom_menu.activeSelf);
    }

    [Fact]
    public void SecondOrLateGoalCountsNothing()
    {
        Kick();
        // Only the first of two goals from one shot counts, and without a saved name the panel
        // shows the default.
        Run("enter Goal", "enter Goal", "wait 1");
        Assert.Equal("PLAYER: NO NAME", UI.playername.text);
        Assert.Equal(1, PlayerPrefs.GetInt("total_goals"));
        // After the retry, a goal entered four seconds after the shot comes too late to count.
        Run(Retry, Shot, "wait 4", "enter Goal");
        Assert.Equal(1, PlayerPrefs.GetInt("total_goals"));
    }

    [Fact]
    public void SaveAndMissPlayTheirSounds()
    {
        Kick();
        // The two misses and the frame hit together play one miss sound and one quiet kick sound.
        Run("enter Miss", "enter Miss", "hit KhungThanh");
        Assert.Equal(1, Count("sound MissChanceSound 0.2"));
        Assert.Equal(1, Count("sound KickSound 0.1"));
        // After a dive, hitting the keeper plays the pair again and ends in Win.
        Run("enter LongRight", "hit GoalKeeperCollision");
        Assert.Equal(2, Count("sound MissChanceSound 0.2"));
        Assert.Equal(2, Count("sound KickSound 0.1"));
        Assert.Equal("Win", Keeper.triggers.Last());
    }

    [Fact]
    public void NoWinWithoutADive()
    {
        Kick();
        // Without a zone entered first, hitting the keeper triggers nothing.
        Run("hit GoalKeeperCollision");
        Assert.Empty(Keeper.triggers);
    }

    [Fact]
    public void FailedShotIsCountedOnce()
    {
        Kick();
        // The fail panel is absent two seconds after the swipe and shown by five; the fail total
        // then rises by one per failed shot.
        Run("wait 1");
        Assert.False(UI.FailPanel.activeSelf);
        Run("wait 3");
        Assert.True(UI.FailPanel.activeSelf && UI.retry_button2.activeSelf && UI.bottom_menu.activeSelf);
        Assert.Equal("1", UI.total_fail_value.text);
        Run(Retry, Shot, "wait 5");
        Assert.Equal("2", UI.total_fail_value.text);
    }

    [Fact]
    public void ShotClockExpires()
    {
        // The shot clock runs out between 9.52 and 10.52 seconds into the level; a swipe after
        // that does not kick, and the fail is counted once.
        Run("end Intro", "click A_Position", "wait 9.5");
        Assert.False(UI.FailPanel.activeSelf);
        Run("wait 1");
        Assert.Equal("Time Expired", UI.FailReason.text);
        Assert.True(UI.FailPanel.activeSelf);
        Assert.False(UI.handpointguide.activeSelf);
        Run(Shot, "wait 5");
        Assert.Equal(Vector3.zero, BallVelocity);
        Assert.Equal(1, PlayerPrefs.GetInt("total_fails"));
    }

    [Fact]
    public void RetryReloadsTheLevelAndItsScriptsWork()
    {
        Kick();
        // Retry reloads the penalty scene with its intro sound and clock, and the goals total
        // keeps counting across the reload.
        Run("enter Goal", Retry, "wait 1");
        Assert.Equal("Penalty Kick", Scene);
        Assert.Equal(2, Count("sound Coitrongtai 0.5"));
        Assert.Equal("1/10 seconds", UI.ClockText.text);
        Run(Shot, "wait 1", "enter Goal");
        Assert.Equal(2, PlayerPrefs.GetInt("total_goals"));
        // QuitGame sets the flag, but Host.Command does not check it, so LoadMainMenu still runs.
        Run("click QuitGame");
        Assert.True(Engine.quit);
        Run("click LoadMainMenu");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void AdShowsAtAdTime()
    {
        // With ad_time 3, the count is expected to reach 3 without an ad, and the Miss after that
        // to show the video and reset it to 0.
        Kick();
        Run("enter Miss");
        Assert.Equal(0, PlayerPrefs.GetInt("adcount"));
        Run("enter Goal", Retry, Shot, "wait 1", "enter Miss", "enter Goal");
        Assert.Equal(3, PlayerPrefs.GetInt("adcount"));
        Assert.Equal(0, Count("ad video"));
        Run(Retry, Shot, "wait 1", "enter Miss");
        Assert.Equal(1, Count("ad video"));
        Assert.Equal(0, PlayerPrefs.GetInt("adcount"));
    }

    [Fact]
    public void CountStaysWhileTheAdIsNotReady()
    {
        Kick();
        Run("enter Miss", "enter Goal", Retry, Shot, "wait 1", "enter Miss", "enter Goal");
        // With no placement ready the ad is skipped and the count is expected to stay at 3.
        Advertisement.ready = false;
        Run(Retry, Shot, "wait 1", "enter Miss");
        Assert.Equal(3, PlayerPrefs.GetInt("adcount"));
        Assert.Equal(0, Count("ad video"));
    }

    [Fact]
    public void WallPlayersActOnTheirRandom()
    {
        Run("end Intro", "click B1_Position", "click RandomAction");
        // Ordered by random, players 1 to 4 are expected to trigger head1, head2, jog1 and jog2.
        var triggers = All<player_controler>().OrderBy(p => p.random).Select(p => p.gameObject.GetComponent<Animator>().triggers.Single());
        Assert.Equal(new[] { "head1", "head2", "jog1", "jog2" }, triggers);
    }
}
