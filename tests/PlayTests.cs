/*
 * Plays the GAME scene and the menus' demo balls through timed waits, checking ball spawning and
 * pooling, rising difficulty, steering, the clock, the pause menu and animations. Each test starts
 * from the reset engine of GameTest, boots to the main menu, and either presses Play or stays on
 * the menu. Wait runs the example's wait command to advance game time. Goals and conceded balls
 * are fed straight into GameManager, and the results are read from its fields, from the
 * generator's pools and from the log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PlayTests : GameTest
{
    /// <summary>
    /// Boots to the main menu and presses Play, returning the GameManager of the new scene.
    /// </summary>
    static GameManager StartGame()
    {
        Boot();
        Do("MainMenu.Play");
        return GameManager.instance;
    }

    /// <summary>
    /// Sums the balls across every pool in use; null entries in poolPelotas are skipped.
    /// </summary>
    static int Balls(BallsGenerator generator) => generator.poolPelotas.Where(pool => pool != null).Sum(pool => pool.Count);

    [Fact]
    public void Generator_SpawnsEachInterval_GivesEachBallItsOwnShadow_AndReusesFreedBalls()
    {
        BallsGenerator generator = StartGame().ballsGenerator;
        Wait(2.4f);
        // One ball at 2.4 s and two at 2.6 s, so the second spawn falls between those two times.
        Assert.Single(generator.pool1);
        Wait(0.2f);
        Assert.Equal(2, generator.pool1.Count);
        Assert.NotSame(generator.pool1[0].shadow, generator.pool1[1].shadow);
        // After 20 more seconds the first pool holds only 2 to 4 balls because freed balls are
        // reused, and no other pool has been started.
        Wait(20);
        Assert.InRange(generator.pool1.Count, 2, 4);
        Assert.Equal(1, generator.poolPelotas.Count(pool => pool != null));
    }

    [Fact]
    public void DemoMode_PicksAnyPrefab_AndKeepsSpawningAfterItsBallsRemoveThemselves()
    {
        Boot();
        // Demo balls spawn on the main menu too; after 60 s more than two pools are in use, and 7
        // to 9 balls are alive because each removes itself.
        Wait(60);
        Assert.True(Find<BallsGenerator>().poolPelotas.Count(pool => pool != null) > 2);
        Assert.InRange(Object.FindObjectsOfType<Ball>().Length, 7, 9);
    }

    [Fact]
    public void Goals_RaiseTheDifficulty_ShorterIntervalAndHarderBalls()
    {
        GameManager manager = StartGame();
        // After 18 goals three balls are alive by 3.6 s, a shorter interval than at the start, and
        // within 6 more seconds a pool past the first two is used.
        for (int i = 0; i < 18; i++) manager.Goal(0);
        Wait(3.6f);
        Assert.Equal(3, Balls(manager.ballsGenerator));
        Wait(6);
        Assert.Contains(manager.ballsGenerator.poolPelotas.Skip(2), pool => pool != null);
    }

    [Fact]
    public void Ball_SteersToTheLocalGoal_ConcedesThere_AndItsShadowFollowsOnTheField()
    {
        StartGame();
        Ball ball = Find<Ball>();
        float z = ball.transform.position.z;
        Wait(1);
        // The ball moves toward smaller z, the local goal, and its shadow follows in x within 0.1
        // while staying at a height of 0.1.
        Assert.True(ball.transform.position.z < z);
        Assert.Equal(ball.transform.position.x, ball.shadow.transform.position.x, 0.1);
        Assert.Equal(0.1f, ball.shadow.transform.position.y);
        // Waits at most 10 seconds, stopping as soon as the ball disables itself.
        for (int i = 0; i < 10 && ball.enabled; i++) Wait(1);
        Assert.False(ball.gameObject.activeSelf || ball.shadow.activeSelf);
        Assert.Contains("Goal conceded!", TakeLog());
    }

    [Fact]
    public void EachBallType_FliesToTheVisitorGoalAfterItsTouchCount()
    {
        GameManager manager = StartGame();
        for (int touches = 1; touches <= 5; touches++)
        {
            // Prefab k needs k touches; a ball cloned by hand gets no shadow from the generator,
            // so one is set here.
            Ball ball = (Ball)Object.Instantiate(manager.ballsGenerator.BallsPrefabs[touches - 1], new Vector3(0, 1, 0), Quaternion.identity);
            ball.shadow = new GameObject("Shadow");
            int goals = manager.goals;
            for (int i = 1; i < touches; i++) ball.Touch();
            // One touch short, no goal comes within 0.5 s; the last touch scores within 2 s.
            Wait(0.5f);
            Assert.Equal(goals, manager.goals);
            ball.Touch();
            Wait(2);
            Assert.Equal(goals + 1, manager.goals);
            Assert.False(ball.gameObject.activeSelf);
        }
        Assert.Contains("Sound: kick", TakeLog());
    }

    [Fact]
    public void BallOnAMenu_StaysIdle_AndIsRemovedAfter20Seconds()
    {
        Boot();
        Ball ball = Find<Ball>();
        Vector3 start = ball.transform.position;
        Wait(19);
        Assert.Equal(start, ball.transform.position);
        Wait(1.1f);
        // The destroyed ball compares equal to null under the stub's equality operator.
        Assert.True(ball == null);
    }

    [Fact]
    public void Clock_CountsDown_GoalsAddTime_ConcededBallsTakeItAndVibrate()
    {
        GameManager manager = StartGame();
        float time = manager.time;
        Wait(1);
        Assert.Equal(time - 1, manager.time, 2);
        manager.Goal(3);
        // Goal(3) gives back 3 s: time - 1 + 3 = time + 2; GoalPost(2) then takes 2 s back to the
        // starting time.
        Assert.Equal(time + 2, manager.time, 2);
        Assert.Equal(1, manager.goals);
        TakeLog();
        manager.GoalPost(2);
        Assert.Equal(time, manager.time, 2);
        Assert.Contains("Vibrate", TakeLog());
    }

    [Fact]
    public void ClockAtZero_WhistlesAndReportsTheGoalsToTheRanking_ThenOpensTheMainMenu()
    {
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", "ana");
        GameManager manager = StartGame();
        manager.Goal(0);
        manager.Goal(0);
        // Half a second is left, so a one-second wait runs the clock out and the two goals are
        // reported.
        manager.time = 0.5f;
        Wait(1);
        Assert.Equal("MAIN_MENU", Scene);
        // Showing the board logs the player's best score, 2 here.
        GPGManager.instance.ShowLeaderBoard();
        string log = TakeLog();
        Assert.Contains("Sound: whistle", log);
        Assert.Contains(GPGSIds.Ranking + ": ana 2", log);
    }

    [Fact]
    public void PauseMenu_FreezesTime_Resumes_Restarts_AndGoesBackToTheMainMenu()
    {
        GameManager manager = StartGame();
        GameMenu menu = Find<GameMenu>();
        Do("GameMenu.MostrarPanelPausa");
        Assert.True(menu.IsPaused());
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Sound: whistle", TakeLog());
        float time = manager.time;
        Wait(1);
        // With timeScale at 0, a one-second wait leaves the clock unchanged.
        Assert.Equal(time, manager.time);
        Do("GameMenu.CerrarPanelPausa");
        Assert.False(menu.IsPaused());
        Assert.Equal(1, Time.timeScale);
        Do("GameMenu.ReiniciarPartida");
        // Restarting destroys the old GameManager, which now compares equal to null, and builds a
        // new instance.
        Assert.True(manager == null && GameManager.instance != null);
        Assert.Equal("GAME", Scene);
        Do("GameMenu.VolverMenuPrincipal");
        Assert.Equal("MAIN_MENU", Scene);
        Assert.True(GameManager.instance == null);
    }

    [Fact]
    public void Animations_SetAndClearTheShowBool_AndStartAtARandomTime()
    {
        StartGame();
        Animator banner = Find<AnimatorController>().GetComponent<Animator>();
        Do("AnimatorController.StartAnimation");
        Assert.True(banner.GetBool("SHOW"));
        Do("AnimatorController.EndAnimation");
        Assert.False(banner.GetBool("SHOW"));
        Animator crowd = Find<AnimationRandomStart>().GetComponent<Animator>();
        Assert.Equal("Cheer", crowd.state);
        // The crowd's animation starts at a normalized time between 0 and 3.
        Assert.InRange(crowd.normalizedTime, 0, 3);
    }
}
