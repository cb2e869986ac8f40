/*
 * Checks the level scripts that react to input, triggers, the camera's view, damage or their own
 * start. Each runs on a scene built just for it, advanced one frame at a time with Host.Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectTests : SceneTest
{
    [Theory, InlineData(true), InlineData(false)]
    public void TapSkipsTheIntro(bool touch)
    {
        var plane = new GameObject("Plane", typeof(CameraControl));
        var tap = new GameObject("ScreenTap", typeof(ScreenTap)).GetComponent<ScreenTap>();
        GameObject[] cams = Enumerable.Range(0, 8).Select(i => new GameObject("cam" + i)).ToArray();
        // The eight cameras are fields named cam0 to cam7, so they are set by name through
        // reflection.
        for (int i = 0; i < 8; i++) typeof(ScreenTap).GetField("cam" + i).SetValue(tap, cams[i]);
        // cam7 starts off so that the tap can be seen turning it on.
        cams[7].SetActive(false);
        tap.convey = new GameObject("convey");
        Host.Frame();
        Assert.True(plane.GetComponent<CameraControl>().enabled);
        if (touch) Host.Touch(); else Host.Click(100, 100);
        Host.Frame();
        Assert.False(plane.GetComponent<CameraControl>().enabled);
        Assert.DoesNotContain(cams.Take(7).Append(tap.convey), g => g.active);
        Assert.True(cams[7].active);
    }

    [Fact]
    public void TriggersShowWhatTheyHold()
    {
        var start = new GameObject("StartCollider", typeof(StartCollider), typeof(Collider)).GetComponent<StartCollider>();
        var level3 = new GameObject("level3_Colliders", typeof(level3_Colliders), typeof(Collider)).GetComponent<level3_Colliders>();
        start.GetComponent<Collider>().isTrigger = level3.GetComponent<Collider>().isTrigger = true;
        level3.transform.position = new Vector3(10, 0, 0);
        start.stopper = Program.Panel("stopper");
        level3.Enemies = Program.Panel("Enemies");
        Transform player = new GameObject("Player", typeof(Collider)).transform;
        // With unit boxes, x = 5 lies 5 from each trigger and touches neither; x = 0 overlaps
        // StartCollider, whose object then gets OnTriggerEnter with the player's collider.
        player.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.False(start.stopper.active || level3.Enemies.active);
        player.position = Vector3.zero;
        Host.Frame();
        Assert.True(start.stopper.active);
        Assert.False(level3.Enemies.active);
        player.position = level3.transform.position;
        Host.Frame();
        Assert.True(level3.Enemies.active);
    }

    [Fact]
    public void CameraTestSeesWhatIsInItsView()
    {
        var test = new GameObject("Camera", typeof(Camera), typeof(cameratest)).GetComponent<cameratest>();
        test.cam = test.GetComponent<Camera>();
        test.enemy = new GameObject("Enemy", typeof(Collider));
        // With a 60° view and aspect 800/480, the half width at z = 5 is about 5 × tan 30° × 1.67
        // ≈ 4.8. So z = 5 is seen, z = -5 is behind the camera, and x = 20 is outside.
        foreach (var at in new[] { new Vector3(0, 0, 5), new Vector3(0, 0, -5), new Vector3(20, 0, 5) })
        {
            test.enemy.transform.position = at;
            Host.Frame();
        }
        // Turned 180° about y, the camera faces -z and sees the enemy at z = -5, which gives two
        // sightings and two misses in all.
        test.transform.rotation = Quaternion.Euler(0, 180, 0);
        test.enemy.transform.position = new Vector3(0, 0, -5);
        Host.Frame();
        Assert.Equal(2, Count("Object inside frustum"));
        Assert.Equal(2, Count("Object not visible"));
    }

    [Fact]
    public void DamageAboveEightDestroys()
    {
        var target = new GameObject("Target", typeof(TestDestroy));
        target.SendMessage("Damage", 8f);
        // Exactly 8 leaves the target standing, so only damage above 8 destroys it.
        Assert.NotNull(GameObject.Find("Target"));
        target.SendMessage("Damage", 8.5f);
        Assert.Null(GameObject.Find("Target"));
        Assert.Equal(new[] { "8", "8.5" }, Lines());
    }

    [Fact]
    public void StartersRunAtStart()
    {
        var heli = new GameObject("Heli", typeof(Animation), typeof(heli_back_rotar));
        new GameObject("TestStart", typeof(TestStart));
        new GameObject("Ads", typeof(AdsShow));
        // One frame runs each Start.
        Host.Frame();
        Assert.True(heli.GetComponent<Animation>().IsPlaying("Heli_back_rotor"));
        Assert.Equal("L01", Application.loadedLevelName);
        Assert.Equal(1, Count("StartApp: ad loaded"));
    }
}
