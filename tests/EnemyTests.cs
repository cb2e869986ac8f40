/*
 * Runs the enemy scripts frame by frame on the stub engine: a life running out, a bullet meeting a
 * collider, a patrol walking until the player enters its view, and a strategic enemy moving
 * between covers. Each frame is 0.02 s at time scale 1, so 50 frames stand for a second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void DamageKillsAnEnemy()
    {
        EnemyLife.enemyCounter = 0;
        var enemy = new GameObject("Enemy", typeof(EnemyLife));
        Host.Frame();
        enemy.SendMessage("Damage", 60f);
        // 100 - 60 leaves 40; the next 40 brings life to exactly 0, which still counts as a kill.
        Assert.Equal(40, enemy.GetComponent<EnemyLife>().life);
        Assert.NotNull(GameObject.Find("Enemy"));
        enemy.SendMessage("Damage", 40f);
        Assert.Null(GameObject.Find("Enemy"));
        Assert.Equal(1, EnemyLife.enemyCounter);
    }

    [Fact]
    public void BulletHitsOnlyThePlayer()
    {
        new GameObject("Wall", typeof(Collider), typeof(PlayerHealth)).transform.position = new Vector3(5, 0, 0);
        new GameObject("Player", typeof(Collider), typeof(PlayerHealth));
        foreach (float x in new[] { 5f, 0f })
        {
            Transform bullet = new GameObject("Bullet", typeof(Collider), typeof(BulletCollision)).transform;
            bullet.position = new Vector3(x, 0, -3);
            Host.Frame();
            // At z = -3 the bullet's unit box clears the target; moving 3 along z puts it at z = 0
            // on the target, and that sends OnCollisionEnter once.
            bullet.Translate(new Vector3(0, 0, 3));
            Host.Frame();
            // The wall must give no hit and the player one; the first bullet stays on the wall,
            // but a touching pair is reported only once.
            Assert.Equal(x == 0 ? 1 : 0, Count("hit"));
        }
    }

    [Fact]
    public void PatrolWalksUntilItSeesThePlayer()
    {
        Patrol_fro_back.Alert = Patrol_fro_back.hit = false;
        var patrol = new GameObject("Enemy", typeof(Patrol_fro_back), typeof(Animation), typeof(AggressiveEnemy), typeof(DefensiveEnemy), typeof(EnemyLife))
            .GetComponent<Patrol_fro_back>();
        patrol.GetComponent<AggressiveEnemy>().enabled = patrol.GetComponent<DefensiveEnemy>().enabled = false;
        patrol.EnemyEyes = new GameObject("EnemyEyes", typeof(Camera)).GetComponent<Camera>();
        patrol.Player = new GameObject("Player", typeof(Collider));
        // EnemyEyes sits at the origin facing +z, so z = -10 is behind its near plane and out of
        // view.
        patrol.Player.transform.position = new Vector3(0, 0, -10);
        var animation = patrol.GetComponent<Animation>();
        // Over 2 s it walks to z near 2; 5 s later it idles near 6; 2 s more take it back to about
        // 5.5.
        Host.Frame(100);
        Assert.True(animation.IsPlaying("Walking"));
        Assert.InRange(patrol.transform.position.z, 1.9f, 2.1f);
        Host.Frame(250);
        Assert.True(animation.IsPlaying("IDLE"));
        Assert.InRange(patrol.transform.position.z, 5.9f, 6.1f);
        Host.Frame(100);
        Assert.True(animation.IsPlaying("Walking"));
        Assert.InRange(patrol.transform.position.z, 5.3f, 5.7f);
        // At z = 5 the player is inside the frustum, so one frame must end the walk and switch on
        // the aggressive script.
        patrol.Player.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.False(animation.IsPlaying("Walking"));
        Assert.True(patrol.GetComponent<AggressiveEnemy>().enabled);
        Assert.False(patrol.GetComponent<DefensiveEnemy>().enabled);
        patrol.gameObject.SendMessage("Damage", 1f);
        Host.Frame();
        Assert.True(patrol.GetComponent<DefensiveEnemy>().enabled);
    }

    [Fact]
    public void StrategicEnemyFiresFromCoverAndMoves()
    {
        // From point0 the next cover, point1, is farther than point0 was from the start.
        var points = new[] { 3, 7, -4 }.Select((z, i) => new GameObject("point" + i) { transform = { position = new Vector3(0, 0, z) } }).ToArray();
        var enemy = new GameObject("Enemy", typeof(StrategicEnemy), typeof(Animation), typeof(AggressiveEnemy), typeof(Enemy_Main_AI),
            typeof(EnemyLife), typeof(NavMeshAgent)).GetComponent<StrategicEnemy>();
        enemy.Player = new GameObject("Player");
        enemy.Player.transform.position = new Vector3(10, 0, 0);
        string[] names = { "Run", "Fire_standing", "From_standing_to_squat", "LookingAround_Squat", "From_squat_to_standing" };
        var seen = new List<string>();
        void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Host.Frame();
                // This is null while none of the names plays; seen starts empty, and its
                // LastOrDefault is null too, so nothing is added until the first animation.
                string now = names.FirstOrDefault(enemy.GetComponent<Animation>().IsPlaying);
                if (now != seen.LastOrDefault()) seen.Add(now);
            }
        }
        Run(1250);
        Assert.False(enemy.GetComponent<AggressiveEnemy>().enabled || enemy.GetComponent<Enemy_Main_AI>().enabled);
        string[] round = names.Skip(1).ToArray();
        // Take(10) keeps Run, two rounds of firing, crouching, looking round and standing, then
        // the third Fire_standing.
        Assert.Equal(names.Concat(round).Concat(round).Take(10), seen);
        Assert.Equal("taken", points[0].name);
        Assert.True(Vector3.Distance(enemy.transform.position, points[0].transform.position) < 0.5f);
        // 2 s more must bring it to point1, at z = 7, running and then firing again.
        Run(100);
        Assert.Equal(new[] { "Run", "Fire_standing" }, seen.Skip(10));
        Assert.True(Vector3.Distance(enemy.transform.position, points[1].transform.position) < 0.5f);
    }
}
