/*
 * Drives the game through a scripted host. Each test types text commands to it: clicks on named
 * handlers, frame steps, key presses, tilts and touches. It then checks the host's printed panel
 * text or the state of shared static singletons such as the object pool, scene list, game manager
 * and player. Those singletons and the saved prefs outlive a test, so the constructor wipes prefs,
 * resets the loading counter and tilt, builds a fresh host and forces the start state before
 * anything runs. Parallel test runs are switched off for the same reason. The helpers Play and
 * PassPieces chain the menu clicks and climbing steps that most gameplay tests need first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the example's scene afresh, as a new start of the program, and plays it through
/// the host's typed lines.</summary>
public class GameTests
{
    /// <summary>
    /// Built anew for every test, since xUnit makes a new class instance per test; every typed line
    /// and panel readout goes through it.
    /// </summary>
    readonly Host host;

    public GameTests()
    {
        // Cleared first so money, records and purchases saved by another test do not carry into
        // this one.
        PlayerPrefs.DeleteAll();
        // Reset before the host is built; the start-up test resets it again before building a
        // second host, so each load starts counting from zero.
        ObjectInit.progress = 0;
        Input.acceleration = Vector3.zero;
        host = new Host();
        // Forced back to the start state because the game state is static and would otherwise keep
        // whatever the previous test ended in.
        GameManager.self.isGameState = GameManager.gameState.start;
        // Thirty frames are enough for loading to finish; the start-up test relies on this to find
        // the start panel open, music playing and the pool ready.
        Do("frames 30");
    }

    /// <summary>
    /// Feeds lines to the host strictly in order, so a test reads as a script and each click or
    /// frame step sees the effects of the ones before it.
    /// </summary>
    void Do(params string[] lines)
    {
        foreach (string line in lines)
            host.Do(line);
    }

    float Height => host.player.transform.position.y;
    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test at the lookup
    /// itself.
    /// </summary>
    static GameObject Named(string name) => GameObject.all.First(g => g.name == name);
    static int Money => GameData.self.Load(GameData.data.money);

    /// <summary>Starts a run on the first role, on the level that many steps to the right.</summary>
    void Play(int level = 0)
    {
        // A one-frame step follows each panel switch so the new panel is active before its buttons
        // are clicked.
        Do("click UIManager.StartToChooseRole", "frames 1", "click UIManager.ChooseRoleToChooseScene", "frames 1");
        // Each step turns the level picker right and clicks buy, so Play(1) starts on level2
        // pieces, as the pause test checks; buying costs coins, so callers that pass a level top
        // up first.
        for (int i = 0; i < level; i++)
            Do("click ChooseScenePanel.TurnRight", "click ChooseScenePanel.BuyScene");
        Do("click ChooseScenePanel.SureScene", "click UIManager.ChooseSceneToGame", "frames 1");
    }

    /// <summary>Jumps up to the next piece's trigger and passes it, count times.</summary>
    void PassPieces(int count)
    {
        for (int k = 0; k < count; k++)
        {
            // A piece's trigger is taken as its y plus 5, and the target is the first trigger more
            // than 1 above the player: with pieces at 0, 10, 20 and the player at 1, the target is
            // 5.
            float trigger = SceneManager.self.sceneList.Select(p => p.transform.position.y + 5).First(y => y > Height + 1);
            // Jumps in bursts of one W press and five frames until within 1 of the trigger, then
            // touches goOn as if the trigger had been reached.
            while (Height < trigger - 1)
                Do("key W", "frames 5");
            Do("touch goOn");
        }
    }

    [Fact]
    public void StartUpClosesLoadingAndStacksTheFirstLevel()
    {
        Assert.StartsWith("[startPanel] soundOpen\nsounds: mainBack\n", host.Show());
        Assert.True(ObjectInit.self.IsReady);
        // The pool should hold 17 to 20 objects under its parent, and the first three pieces sit
        // 10 apart at 0, 10 and 20, all tagged for level1.
        Assert.InRange(GameObject.all.Count(g => g.transform.parent == ObjectInit.self.parentTsform), 17, 20);
        Assert.Equal(new[] { 0f, 10f, 20f }, SceneManager.self.sceneList.Select(p => p.transform.position.y));
        Assert.All(SceneManager.self.sceneList, p => Assert.StartsWith("level1", p.tag));

        // The prefab list is cut to nine after the second host is built but before any frame runs,
        // and loading must still reach the start panel with music.
        ObjectInit.progress = 0;
        var fewerPrefabs = new Host();
        ObjectInit.self.allPreFab = ObjectInit.self.allPreFab.Take(9).ToArray();
        fewerPrefabs.Do("frames 30");
        Assert.StartsWith("[startPanel] soundOpen\nsounds: mainBack\n", fewerPrefabs.Show());
    }

    [Fact]
    public void PoolHandsOutPooledThenFreshPiecesAndTakesThemBack()
    {
        ObjectInit pool = ObjectInit.self;
        var pooled = GameObject.all.Where(g => g.CompareTag("reward") && g.transform.parent == pool.parentTsform).ToList();
        // Two rewards start pooled and the first two requests return them in that order with their
        // parent cleared; a third request makes a new inactive reward, an unknown tag gives null,
        // and a recycled object is deactivated and handed out next.
        GameObject first = pool.GetObj("reward"), second = pool.GetObj("reward"), fresh = pool.GetObj("reward");
        Assert.Equal(pooled, new[] { first, second });
        Assert.Null(first.transform.parent);
        Assert.DoesNotContain(fresh, pooled);
        Assert.True(fresh.CompareTag("reward") && !fresh.activeSelf);
        Assert.Null(pool.GetObj("nothing"));
        fresh.SetActive(true);
        pool.Recycle(fresh);
        Assert.False(fresh.activeSelf);
        Assert.Same(fresh, pool.GetObj("reward"));
    }

    [Fact]
    public void SoundSwitchSwapsIconsAndStopsTheMusic()
    {
        // Toggling twice must bring back both the open icon and the main music, so the switch
        // leaves no lasting state behind.
        Do("click StartPanel.ChangeSound", "frames 1");
        Assert.StartsWith("[startPanel] soundClose\nsounds: \n", host.Show());
        Do("click StartPanel.ChangeSound", "frames 1");
        Assert.StartsWith("[startPanel] soundOpen\nsounds: mainBack\n", host.Show());
    }

    [Fact]
    public void ExitLetsTheAdsGoAndQuits()
    {
        // The ad release shows up as a printed line rather than in the panel text, so console
        // output is captured; finally restores the writer even when a click throws.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do("click UIManager.StartToExit", "frames 1");
            Assert.StartsWith("[exitPanel]\n", host.Show());
            Do("click ExitPanel.SureExit");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("ad: destroy\n", output.ToString());
        Assert.True(host.quit);
    }

    [Fact]
    public void TopUpAddsCoinsToTheSavedMoney()
    {
        Do("click StartPanel.UpMoney", "click StartPanel.UpMoney");
        // Each top-up adds 100000, so two give 200000.
        Assert.Equal(200000, Money);
    }

    [Fact]
    public void ScoreTableAndRecordShowTheBestScores()
    {
        Play();
        // Four runs score 5, 9, 2 and 6 rocks: the last run shows 6 against a record of 9, and the
        // table keeps the top three (9, 6, 5) while dropping 2.
        foreach (int score in new[] { 5, 9, 2, 6 })
        {
            Do("click ChooseScenePanel.GameBegin", "click UIManager.GameOverToGame", "frames 1");
            for (int i = 0; i < score; i++)
                Do("touch rock");
            Do("touch deadBox");
        }
        Assert.StartsWith("[gameOverPanel] score=Score:6 record=Record:9\n", host.Show());
        Do("click UIManager.GameOverToStart", "click UIManager.StartToScore", "frames 1");
        Assert.StartsWith("[scorePanel] score1=No1:9 score2=No2:6 score3=No3:5\n", host.Show());
    }

    [Fact]
    public void RolesWrapAndAreBoughtOnceWithEnoughCoins()
    {
        // Turning left from the first role wraps to model 2; buying it with no coins leaves money
        // at 0 and shows no go mark.
        Do("click UIManager.StartToChooseRole", "frames 1", "click ChooseRolePanel.TurnLeft", "click ChooseRolePanel.BuyRole", "frames 1");
        Assert.StartsWith("[chooseRolePanel] money=0 cost=200\n", host.Show());
        Assert.Equal(2, RoleAction.self.model);
        // After a top-up, the first buy spends 200 and the second spends nothing, since money
        // stays at 99800.
        Do("click StartPanel.UpMoney", "click ChooseRolePanel.BuyRole", "click ChooseRolePanel.BuyRole", "frames 1");
        Assert.StartsWith("[chooseRolePanel] money=99800 cost=200 go\n", host.Show());
    }

    [Fact]
    public void LevelsAreBoughtAndStartOnlyTheirOwnPieces()
    {
        // Turning left from the first level wraps to the level that costs 300 and starts as
        // gameScene4 with level4 pieces.
        Do("click StartPanel.UpMoney", "click UIManager.StartToChooseRole", "frames 1", "click UIManager.ChooseRoleToChooseScene",
            "frames 1", "click ChooseScenePanel.TurnLeft", "frames 1");
        Assert.StartsWith("[chooseScecePanel] money=100000 cost=300\n", host.Show());
        Do("click ChooseScenePanel.BuyScene", "click ChooseScenePanel.BuyScene", "frames 1");
        Assert.StartsWith("[chooseScecePanel] money=99700 cost=300 go\n", host.Show());
        Do("click ChooseScenePanel.SureScene", "click UIManager.ChooseSceneToGame", "frames 1");
        // Only the chosen level's scene object may be active once the run starts.
        Assert.Equal(new[] { "gameScene4" }, GameObject.all.Where(g => g.name.StartsWith("gameScene") && g.activeSelf).Select(g => g.name));
        Assert.Equal(GameManager.gameState.runing, GameManager.self.isGameState);
        Assert.All(SceneManager.self.sceneList, p => Assert.StartsWith("level4", p.tag));
        Assert.StartsWith("[gamePanel] money=0 score=0\nsounds: gameBack\n", host.Show());
    }

    [Fact]
    public void PlayingSteersBouncesScoresAndWraps()
    {
        Play();
        // A tilt of 0.5 for one frame moves the player to x -0.5, so steering runs against the
        // tilt's sign.
        Do("tilt 0.5", "frames 1", "tilt 0");
        Assert.Equal(-0.5f, host.player.transform.position.x, 3);
        float before = Height;
        // Touching an item raises the player by 0.6 in one frame and shows a pooled coins effect.
        Do("touch item", "frames 1");
        Assert.Equal(before + 0.6f, Height, 3);
        Assert.Contains(GameObject.all, g => g.CompareTag("particle_coins") && g.activeSelf);
        Do("touch rock", "frames 1");
        // A rock touch drops the speed below 0.6; after 45 more frames, another rock touch leaves
        // it at exactly 0.6.
        Assert.True(RoleAction.self.curSpeed < 0.6f);
        Do("frames 45", "touch rock");
        Assert.Equal(0.6f, RoleAction.self.curSpeed);
        // The walls wrap the player: the left wall places it at x 8 and the right wall at x -8.
        Do("touch wallLeft");
        Assert.Equal(8, host.player.transform.position.x);
        Do("touch wallRight", "frames 1");
        Assert.Equal(-8, host.player.transform.position.x);
        Assert.StartsWith("[gamePanel] money=1 score=3\n", host.Show());
        // Setting HitWall by hand ends the run on the next frame, and the game-over panel keeps
        // the score.
        RoleAction.self.HitWall = true;
        Do("frames 1");
        Assert.StartsWith("[gameOverPanel] score=Score:3", host.Show());
    }

    [Fact]
    public void PassingPiecesBuildsUpwardWithARewardEachTenth()
    {
        Play();
        PassPieces(1);
        var pieces = SceneManager.self.sceneList;
        // One pass adds a fourth piece at y 30, 10 above the old top.
        Assert.Equal(4, pieces.Count);
        Assert.Equal(30f, pieces[3].transform.position.y);
        GameObject oldest = pieces[0];
        PassPieces(1);
        // From the second pass on, the count stays at 4: the oldest piece is deactivated and
        // returned under the pool's parent, and the new top piece starts at its predecessor's
        // start child.
        Assert.Equal(4, pieces.Count);
        Assert.False(oldest.activeSelf);
        Assert.Same(ObjectInit.self.parentTsform, oldest.transform.parent);
        Assert.Equal(pieces[2].transform.FindChild("start").position.y, pieces[3].transform.position.y);
        // After ten passes the newest piece is the reward piece, and the score reads 50.
        PassPieces(8);
        Assert.Equal("reward", pieces[3].tag);
        Do("frames 1");
        Assert.StartsWith("[gamePanel] money=0 score=50\n", host.Show());
    }

    [Fact]
    public void AutoBounceZoneKeepsThePlayerRisingAndSwitchesTheRunEffect()
    {
        Play();
        PassPieces(10);
        // Climbs until 2 above the reward piece's base before entering its zone.
        while (Height < SceneManager.self.sceneList[3].transform.position.y + 2)
            Do("key W", "frames 5");
        // While in the zone, speed stays at 0.6 for 60 frames and the run particle shows; leaving
        // the zone lets speed fall and hides the particle.
        Do("touch zone", "touch endMark", "frames 60");
        Assert.Equal(0.6f, RoleAction.self.curSpeed);
        Assert.True(Named("particleRun").activeSelf);
        Do("touch zoneEnd", "touch startMark", "frames 2");
        Assert.True(RoleAction.self.curSpeed < 0.6f);
        Assert.False(Named("particleRun").activeSelf);
    }

    [Fact]
    public void DeadBoxFollowsUpAndEndsTheRunBankingItsCoins()
    {
        // The top-up makes the coin banked at game over show as 100001.
        Do("click StartPanel.UpMoney");
        Play();
        Do("touch item", "frames 20");
        Transform deadBox = Named("deadBox").transform;
        // After the item bounce the dead box trails exactly 10 below the player.
        Assert.Equal(Height - 10, deadBox.position.y, 3);
        Do("frames 60");
        float top = deadBox.position.y;
        // Once the player is falling, a jump does not move the box, so it holds its highest point.
        Do("key W", "frames 5");
        Assert.Equal(top, deadBox.position.y);
        Do("touch deadBox");
        Assert.StartsWith("[gameOverPanel] score=Score:1 record=Record:1\n", host.Show());
        Assert.Equal(100001, Money);
    }

    [Fact]
    public void PauseFreezesContinuesRestartsTheSameLevelAndGoesToTheMenu()
    {
        Do("click StartPanel.UpMoney");
        Play(1);
        // A rock touch and a tilt happen before pausing, so the pause must freeze a moving player
        // with score 1.
        Do("touch rock", "tilt 0.3", "click GamePanel.PauseGame", "click UIManager.GameToPause", "frames 1");
        Vector3 at = host.player.transform.position;
        Do("frames 10");
        Assert.Equal(at, host.player.transform.position);
        Assert.StartsWith("[pausePanel] money=0 score=1\n", host.Show());
        Do("click PausePanel.GameContinue", "click UIManager.PauseToGame", "frames 1");
        Assert.NotEqual(at, host.player.transform.position);
        // Restart clears the score but keeps the level2 pieces; going to the menu returns the role
        // to idle at height 1.
        Do("click GamePanel.PauseGame", "click UIManager.GameToPause", "click PausePanel.ReStart", "click UIManager.PauseToGame", "frames 1");
        Assert.StartsWith("[gamePanel] money=0 score=0\n", host.Show());
        Assert.All(SceneManager.self.sceneList, p => Assert.StartsWith("level2", p.tag));
        Do("click GamePanel.PauseGame", "click UIManager.GameToPause", "click PausePanel.GoToMenu", "click UIManager.PauseToStart", "frames 5");
        Assert.Equal(RoleAction.roleState.idle, RoleAction.self.IsRoleState);
        Assert.StartsWith("[startPanel]", host.Show());
        Assert.Equal(1f, Height);
    }

    [Fact]
    public void KeysJumpAndAddCoinsOnlyInARunAndPlayTheTestClips()
    {
        // Before a run, W and G change neither speed nor money, while A, S, D and W still play the
        // test clips.
        Do("key W", "frames 1", "key G", "frames 1");
        Assert.Equal(0f, RoleAction.self.curSpeed);
        Assert.Equal(0, RoleAction.self.roleAtt.Money);
        Animation clips = Named("aniTest").animation;
        foreach (var (key, clip) in new[] { ("A", "man_turn_left"), ("S", "man_slide"), ("D", "man_turn_right"), ("W", "man_jump") })
        {
            Do("key " + key, "frames 1");
            Assert.True(clips.IsPlaying(clip));
        }
        Play();
        // In a run, W sets speed to 0.6 and plays the role's jump clip; G adds 50000 coins, which
        // show after two frames.
        Do("key W", "frames 1");
        Assert.Equal(0.6f, RoleAction.self.curSpeed);
        Assert.True(Named("man1").animation.IsPlaying("man1_jump"));
        Do("key G", "frames 1", "frames 1");
        Assert.StartsWith("[gamePanel] money=50000 score=0\n", host.Show());
    }

    [Fact]
    public void CameraFollowsOnlyWhileThePlayerRises()
    {
        Play();
        Transform camera = Named("camera").transform;
        // The camera starts at y 0 below the player, follows the item bounce, and stays put when
        // the player falls below its top.
        Assert.True(Height > camera.position.y);
        Assert.Equal(0f, camera.position.y);
        Do("touch item", "frames 20");
        Assert.Equal(Height, camera.position.y);
        Do("frames 60");
        float top = camera.position.y;
        Do("key W", "frames 5");
        Assert.True(Height < top);
        Assert.Equal(top, camera.position.y);
    }

    [Fact]
    public void MovingRockTurnsBackAtTheEdgesOfItsPiece()
    {
        Transform rock = SceneManager.self.sceneList[0].transform.FindChild("rock");
        // Both bounds start at 0, so the rock must reach each edge, near -2.5 and 2.5 in local x,
        // within 300 frames.
        float min = 0, max = 0;
        for (int i = 0; i < 300; i++)
        {
            Do("frames 1");
            min = Math.Min(min, rock.localPosition.x);
            max = Math.Max(max, rock.localPosition.x);
        }
        Assert.InRange(min, -2.55f, -2.45f);
        Assert.InRange(max, 2.45f, 2.55f);
    }

    [Fact]
    public void CoinEffectReturnsToThePoolAfterTwoSeconds()
    {
        Play();
        Do("touch item");
        // Single requires exactly one active effect; it must still be active after 95 frames and
        // back in the pool, inactive, by 105.
        GameObject effect = GameObject.all.Single(g => g.CompareTag("particle_coins") && g.activeSelf);
        Do("frames 95");
        Assert.True(effect.activeSelf);
        Do("frames 10");
        Assert.False(effect.activeSelf);
        Assert.Same(ObjectInit.self.parentTsform, effect.transform.parent);
    }
}
