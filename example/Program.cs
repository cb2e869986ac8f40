// The start: does the engine's part for the main menu scene, and no more. It lays out the scene's objects with
// MyMainMenu wired to them, then reads lines: Escape presses that key for the next frame, any other line is the
// name of a MyMainMenu button handler, called as a UI button's click calls it. After each line it runs a frame and
// prints the active objects and the loaded scene.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    // An object as the scene holds it, off unless said otherwise.
    public static GameObject Panel(string name, bool on = false)
    {
        var g = new GameObject(name);
        g.SetActive(on);
        return g;
    }

    public static MyMainMenu MenuScene()
    {
        var menu = new GameObject("MainMenu", typeof(MyMainMenu)).GetComponent<MyMainMenu>();
        menu.ExitPanel = Panel("ExitPanel");
        menu.LoadLevelPanel = Panel("LoadLevelPanel");
        menu.TutorialPanel = Panel("TutorialPanel");
        menu.LevelMenuPanel = Panel("LevelMenuPanel");
        menu.BackPanel = Panel("BackPanel");
        menu.LevelMenu1 = Panel("LevelMenu1", true);
        menu.LevelMenu2 = Panel("LevelMenu2");
        for (int i = 0; i < 10; i++) menu.btnLock[i] = Panel("btnLock" + i, true);
        menu.music = new GameObject("music", typeof(AudioSource));
        menu.muteButton = Panel("muteButton", true);
        menu.unMuteButton = Panel("unMuteButton");
        return menu;
    }

    static void Main()
    {
        Host.Reset();
        MyMainMenu menu = MenuScene();
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            if (line == "Escape") Host.Press(KeyCode.Escape);
            else if (typeof(MyMainMenu).GetMethod(line) is var handler && handler != null) handler.Invoke(menu, null);
            else if (line != "") Console.WriteLine("no button " + line);
            Host.Frame();
            Console.WriteLine("active: " + string.Join(" ", GameObject.FindObjectsOfType<GameObject>().Select(g => g.name)));
            Console.WriteLine("scene: " + Application.loadedLevelName);
        }
    }
}
