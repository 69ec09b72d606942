/*
 * Tests drive the game through Example's Run and Frames commands and check the HUD labels,
 * animator flags, timeScale, platforms and panels. The constructor reloads the main menu before
 * each test, replacing the scene list. Time.timeScale and Application.hasQuit are not reset there,
 * so a test that depends on them sets them first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Example;
using static Xunit.Assert;

// One class, so the tests take the engine's static state in turn.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts on a freshly loaded and
    /// started MainMenu.
    /// </summary>
    public JobTests()
    {
        Begin();
        Frames(1);
    }

    /// <summary>
    /// Run's final Frames(0) has started the new level before the player is looked up.
    /// </summary>
    static CharJump StartLevel1()
    {
        Run("start");
        return Find<CharJump>();
    }

    [Fact]
    public void MenuStartsLevel1WithTimeRunningAndQuits()
    {
        // timeScale is set to 0 first, so the check shows that starting the level sets it back to
        // 1.
        Time.timeScale = 0;
        StartLevel1();
        Frames(1);
        Equal(("Level1", 1f), (SceneManager.activeScene, Time.timeScale));
        Time.timeScale = 0;
        Run("menu");
        Frames(1);
        Equal(("MainMenu", 1f), (SceneManager.activeScene, Time.timeScale));
        Run("quit");
        True(Application.hasQuit);
    }

    [Fact]
    public void RunningShowsTheHudButNotWhilePaused()
    {
        var player = StartLevel1();
        Frames(10);
        // Ten frames give distance 2, which is 0.2 per frame; the restart check in the fall test
        // expects the same rate.
        Equal(2f, float.Parse(player.txtDis.text), 3);
        Equal(("0", 100f), (player.txtCoin.text, player.bloodSlider.value));
        Run("pause");
        Frames(10);
        // While paused, timeScale is 0, so the distance stays at 2.
        Equal(2f, player.dist, 3);
    }

    [Fact]
    public void JumpsNeedAPlatformAndStopAfterTwo()
    {
        var player = StartLevel1();
        var animator = player.GetComponent<Animator>();
        Run("jump");
        // Before any landing, a jump changes nothing: the count stays 0, the vertical velocity
        // stays 0 and only run is set.
        Equal((0, 0f, "run"), (player.jumpCount, player.GetComponent<Rigidbody2D>().velocity.y, Flags(animator)));
        Run("land");
        Run("jump");
        Equal((player.jumpHeight, "jump1"), (player.GetComponent<Rigidbody2D>().velocity.y, Flags(animator)));
        Run("jump");
        Equal((2, "jump2"), (player.jumpCount, Flags(animator)));
        Run("jump");
        // A third jump is ignored: the count stays 2 and the player is still in the air.
        Equal((2, false, "jump2"), (player.jumpCount, player.isGrounded, Flags(animator)));
        Run("land");
        Equal((0, "run"), (player.jumpCount, Flags(animator)));
    }

    [Fact]
    public void CoinsCountAndVanish()
    {
        var player = StartLevel1();
        // Touch hits the first active coin, so the two touches take the coins at x 4 and 8. A
        // destroyed coin compares equal to null.
        var coins = GameObject.scene.Where(g => g.tag == "Coin").Take(2).ToList();
        Run("coin");
        Run("coin");
        Equal("2", player.txtCoin.text);
        All(coins, coin => True(coin == null));
    }

    [Fact]
    public void FallingFreezesTheRunOnTheLosePanel()
    {
        var player = StartLevel1();
        Run("coin");
        // The coin frame and nine more make ten running frames before the fall, so distance 2 is
        // expected.
        Frames(9);
        Run("fall");
        var lose = Find<LoseScripts>();
        Equal((0f, true, 1, 0f), (Time.timeScale, lose.gameObject.activeSelf, player.maxScore, player.bloodSlider.value));
        // After five frozen frames, the distance and its maximum are still 2.
        Frames(5);
        Equal(2f, player.maxDist, 3);
        Equal(2f, player.dist, 3);
        Equal((player.txtDis.text, "1"), (lose.txtFinalDis.text, lose.txtFinalCoin.text));
        Run("restart");
        Frames(1);
        // Restart builds a new player, so one frame gives 0.2 again, and timeScale is back to 1.
        Equal((0.2f, 1f), (Find<CharJump>().dist, Time.timeScale));
        Run("fall");
        Run("menu");
        Equal("MainMenu", SceneManager.activeScene);
    }

    [Fact]
    public void PauseTogglesAndContinueAlwaysResumes()
    {
        StartLevel1();
        var pause = Find<PauseScr>();
        Run("pause");
        Frames(1);
        Equal((0f, true), (Time.timeScale, pause.pausePanel.activeSelf));
        Run("pause");
        Equal((1f, false), (Time.timeScale, pause.pausePanel.activeSelf));
        Run("pause");
        // isPause is forced off while the game is paused, to show that continue resumes whatever
        // the flag says.
        pause.isPause = false;
        Run("continue");
        Equal((1f, false), (Time.timeScale, pause.pausePanel.activeSelf));
        Run("restart");
        // Restart reloads the scene, so a different PauseScr is found.
        NotSame(pause, Find<PauseScr>());
        Run("menu");
        Equal("MainMenu", SceneManager.activeScene);
    }

    [Fact]
    public void PlatformsMoveSpeedUpAndComeBack()
    {
        StartLevel1();
        var walls = Find<WallMove>();
        // At speed 5 and 1/60 s per frame, the platform starting at x 5 reaches x 0 after 60
        // frames.
        Frames(60);
        Equal((0f, 5f), (System.MathF.Round(walls.wall1.transform.position.x, 2), walls.speed));
        Frames(50);
        True(walls.speed > 5);
        GameObject[] Recycled() => new[] { walls.wall1, walls.wall2, walls.wall3 };
        // Any platform newly placed in a slot must enter at x 15 with y -5, -6 or -7.
        for (int i = 0; i < 1000; i++)
        {
            var before = Recycled();
            Frames(1);
            foreach (var wall in Recycled().Except(before))
            {
                Equal(15f, wall.transform.position.x);
                Contains(wall.transform.position.y, new[] { -5f, -6f, -7f });
            }
        }
        True(walls.wall0 == null);
        // Only the platforms count here, because the three prefabs were taken out of the scene
        // list.
        Equal(3, GameObject.scene.Count(g => g.tag == "Walls"));
    }

    [Fact]
    public void BackgroundScrollsOnlyWhileRunning()
    {
        StartLevel1();
        var material = Find<BgScroll>().GetComponent<Renderer>().material;
        Frames(60);
        // Sixty frames move the offset by 0.1, and the paused frames leave it there.
        Equal(0.1f, material.mainTextureOffset.x, 3);
        Run("pause");
        Frames(60);
        Equal(0.1f, material.mainTextureOffset.x, 3);
    }
}
