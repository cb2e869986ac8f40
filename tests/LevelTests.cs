/*
 * Plays the pause menu, the death screen and level completion through GUI clicks on the rects
 * given to each script. Waits are counted in frames of 0.02 s, so 55 frames are 1.1 s.
 * Application.LoadLevel only renames the loaded scene here, so the objects built for each case
 * live on across a restart or a completed level.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    static readonly Rect restart = new Rect(300, 200, 200, 60), mainMenu = new Rect(300, 300, 200, 60);

    static Behaviour[] Controls(GameObject player) =>
        new Behaviour[] { player.GetComponent<player_button_controls>(), player.GetComponent<vp_SimpleCrosshair>(), player.GetComponent<vp_SimpleHUD>() };

    static PauseMenu PauseScene()
    {
        var pause = new GameObject("PauseMenu", typeof(PauseMenu), typeof(AudioSource), typeof(AudioListener)).GetComponent<PauseMenu>();
        pause.Player = new GameObject("Player", typeof(player_button_controls), typeof(vp_SimpleCrosshair), typeof(vp_SimpleHUD));
        pause.Player_Controls = new GameObject("Player_Controls");
        pause.QuitSurePanel = Program.Panel("QuitSurePanel");
        pause.PauseSurePanel = new GameObject("PauseSurePanel");
        pause.rmb_pos = new Rect(300, 100, 200, 60);
        pause.rtb_pos = restart;
        pause.mm_pos = mainMenu;
        pause.buttonsound = new AudioClip { name = "click" };
        return pause;
    }

    [Fact]
    public void PauseMenuResumes()
    {
        PauseMenu pause = PauseScene();
        // At twice the 800x480 size, a click on the raw pixels of the resume rect is expected to
        // miss.
        Screen.SetResolution(1600, 960, true);
        // At time scale 0, deltaTime is 0, so timed waits stand still until resume sets the scale
        // back to 1.
        Time.timeScale = 0;
        Host.Frame();
        Assert.DoesNotContain(Controls(pause.Player), c => c.enabled);
        Assert.False(pause.Player_Controls.active);
        Host.Click(400, 130);  // the button's place on an 800x480 screen
        Host.Frame();
        Assert.Equal(0, Count("play click"));
        Click(pause.rmb_pos);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Count("play click"));
        Assert.Equal(1, Count("interstitial ad shown"));
        Assert.True(pause.gameObject.active);
        // After six frames, 0.12 s, the menu must be hidden and the player must have every control
        // back.
        Host.Frame(6);
        Assert.False(pause.gameObject.active);
        Assert.True(pause.Player_Controls.active);
        Assert.All(Controls(pause.Player), c => Assert.True(c.enabled));
    }

    [Fact]
    public void PauseMenuRestartsOrAsksBeforeTheMainMenu()
    {
        PauseMenu pause = PauseScene();
        // This call logs LoadLevel L04 itself, and that is the one such line counted after 55
        // frames.
        Application.LoadLevel("L04");
        Host.Frame();
        Click(restart);
        // Within 1.1 s the rewarded ad is shown; the reload comes in the next 0.2 s.
        Host.Frame(55);
        Assert.Equal(1, Count("rewarded ad shown"));
        Assert.Equal(1, Count("LoadLevel L04"));
        Host.Frame(10);
        Assert.Equal(2, Count("LoadLevel L04"));
        Click(mainMenu);
        Host.Frame();
        Assert.True(pause.QuitSurePanel.active && !pause.PauseSurePanel.active);
    }

    [Fact]
    public void DeathScreen()
    {
        var died = new GameObject("DeathScreen", typeof(PlayerDied), typeof(AudioSource), typeof(AudioListener)).GetComponent<PlayerDied>();
        died.Player = new GameObject("Player");
        died.Enemies = new GameObject("Enemies");
        died.Controls = new GameObject("Controls");
        died.QuitSurePanel = Program.Panel("QuitSurePanel");
        died.SurePanel = new GameObject("SurePanel");
        died.Death = new AudioClip { name = "Death" };
        died.buttonsound = new AudioClip { name = "click" };
        died.rtb_pos = restart;
        died.mm_pos = mainMenu;
        Host.Frame();
        // One frame is enough to hide the player, enemies and controls, play the death clip and
        // show the interstitial.
        Assert.False(died.Player.active || died.Enemies.active || died.Controls.active);
        Assert.Equal(1, Count("play Death"));
        Assert.Equal(1, Count("Chartboost: interstitial shown"));
        // Outside L01 to L10 a restart loads nothing; the ad step runs all the same.
        Click(restart);
        Host.Frame(65);
        Assert.Equal(0, Count("LoadLevel"));
        // This call also logs one LoadLevel L02 of its own.
        Application.LoadLevel("L02");
        Click(restart);
        Host.Frame(55);
        Assert.Equal(1, Count("LoadLevel L02"));
        Host.Frame(10);
        Assert.Equal(2, Count("LoadLevel L02"));
        Assert.Equal(1, Count("rewarded ad shown"));
        Click(mainMenu);
        Host.Frame();
        Assert.True(died.QuitSurePanel.active && !died.SurePanel.active);
        // Three clicks: two restarts and the main menu.
        Assert.Equal(3, Count("play click"));
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5), InlineData(6), InlineData(7), InlineData(8), InlineData(9)]
    public void CompletingALevelUnlocksTheNext(int level)
    {
        Application.LoadLevel(level);
        GameObject gameComplete = Program.Panel("GameComplete");
        new GameObject("Player", typeof(PlayerHealth)).GetComponent<PlayerHealth>().GameComplete = gameComplete;
        // With enemyCounter at 7 for 2 s the panel stays hidden; at 8 it shows 0.9 to 1.1 s later,
        // and the counter is back to 0.
        EnemyLife.enemyCounter = 7;
        Host.Frame(100);
        Assert.False(gameComplete.active);
        EnemyLife.enemyCounter = 8;
        Host.Frame(45);
        Assert.False(gameComplete.active);
        Host.Frame(10);
        Assert.True(gameComplete.active);
        Assert.Equal(0, EnemyLife.enemyCounter);
        // Host.Reset is not called, so the new menu sees what the finished level left behind.
        MyMainMenu menu = Program.MenuScene();
        Host.Frame();
        Assert.False(menu.btnLock[level].active);
        // MenuScene fills btnLock 0 to 9 only, so level 9 has no next lock to check.
        if (level < 9) Assert.True(menu.btnLock[level + 1].active);
    }
}
