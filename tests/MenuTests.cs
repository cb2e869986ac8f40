/*
 * Exercises the main menu scene. The base constructor resets the host and captures console output
 * before each test builds a fresh menu. Tests then press keys or call button handlers, advance
 * frames, and check panel activity or count printed lines.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    readonly MyMainMenu menu;

    /// <summary>
    /// The base constructor runs first, so the menu is built on a freshly reset host.
    /// </summary>
    public MenuTests() { menu = Program.MenuScene(); }

    [Fact]
    public void LevelLocksFollowTheSavedLevels()
    {
        // The saved value is set before the first frame so the menu sees it. The test expects only
        // lock index 2 to clear.
        PlayerPrefs.SetInt("LevelThree", 3);
        Host.Frame();
        Assert.False(menu.btnLock[2].active);
        Assert.True(menu.btnLock[1].active);
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Host.Frame();
        Host.Press(KeyCode.Escape);
        // The Escape press is read on a frame, so one more frame is needed before checking.
        Host.Frame();
        Assert.True(menu.ExitPanel.active);
        menu.btnNo();
        Assert.False(menu.ExitPanel.active);
        // Count searches everything printed since the test began, not just what btnNo printed.
        Assert.Equal(1, Count("interstitial ad shown"));
        menu.btnYes();
        menu.btnYes();
        menu.btnYes();
        Assert.Equal(3, Count("Quit"));
        // Start's ad is shown by the first, the second fetches another, the third shows it.
        Assert.Equal(2, Count("rewarded ad shown"));
    }

    [Fact]
    public void MusicMutesAndPlays()
    {
        PlayerPrefs.SetInt("music", 0);
        Host.Frame();
        var music = menu.music.GetComponent<AudioSource>();
        Assert.False(music.mute);
        menu.MuteMusic();
        Host.Frame();
        Assert.True(music.mute && menu.unMuteButton.active && !menu.muteButton.active);
        menu.PlayMusic();
        Host.Frame();
        Assert.True(!music.mute && !menu.unMuteButton.active && menu.muteButton.active);
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Host.Frame();
        menu.btnTutorialOn();
        Assert.True(menu.TutorialPanel.active);
        menu.btnTutorialOff();
        Assert.False(menu.TutorialPanel.active);
        menu.btnPlay();
        Assert.True(menu.LevelMenuPanel.active);
        // Each call swaps the two level pages, so two calls return to the first.
        menu.LevelSelection();
        Assert.True(!menu.LevelMenu1.active && menu.LevelMenu2.active);
        menu.LevelSelection();
        Assert.True(menu.LevelMenu1.active && !menu.LevelMenu2.active);
        menu.LevelMenuPanelOff();
        Assert.True(menu.BackPanel.active);
        menu.backNo();
        Assert.True(!menu.BackPanel.active && menu.LevelMenuPanel.active);
        // backNo closed the prompt, so it is reopened before testing backYes.
        menu.LevelMenuPanelOff();
        menu.backYes();
        Assert.True(!menu.BackPanel.active && !menu.LevelMenuPanel.active);
    }

    [Fact]
    public void StoreLinksOpen()
    {
        menu.btnRate();
        menu.btnMore();
        // Count matches substrings, so whatever follows the prefix is ignored.
        Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/details?id="));
        Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/developer?id="));
    }

    [Fact]
    public void LevelButtonsLoadTheirLevels()
    {
        Host.Frame();
        for (int i = 1; i <= 10; i++)
        {
            // The panel is hidden on each pass so the next assertion shows that this button turned
            // it on.
            menu.LoadLevelPanel.SetActive(false);
            typeof(MyMainMenu).GetMethod("Loadlevel" + i).Invoke(menu, null);
            Assert.True(menu.LoadLevelPanel.active);
            // The level number is zero-padded to two digits, so 3 gives "L03" and 10 gives "L10".
            Assert.Equal("L" + i.ToString("00"), Application.loadedLevelName);
        }
        // Start's ad is shown by the first, then every other button shows the ad that the one before fetched.
        Assert.Equal(5, Count("rewarded ad shown"));
    }
}
