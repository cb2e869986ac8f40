using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void LevelLocksFollowTheSavedLevels()
    {
        PlayerPrefs.SetInt("LevelThree", 3);
        MyMainMenu menu = Program.MenuScene();
        Host.Frame();
        Assert.False(menu.btnLock[2].active);
        Assert.True(menu.btnLock[1].active);
    }
}
