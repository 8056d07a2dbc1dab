using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test loads the example's "game" scene and plays its frames.
public class GameTests
{
    static world World => Program.Find<world>();
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static controlgame Spawner => Program.Find<controlgame>();

    static void Load(bool spawning = true)
    {
        SceneManager.buildSettings["game"] = () => Program.Game(0.75f);
        SceneManager.LoadScene("game");
        // PlayerLoop sends Start and Update only to active objects, so an inactive spawner does
        // nothing.
        Spawner.gameObject.SetActive(spawning);
        // One frame lets every Start run before the test works on the scene.
        Play(1);
    }

    static void Play(int frames)
    {
        for (int i = 0; i < frames; i++) PlayerLoop.Frame(1f / 60);
    }

    static GameObject Put(GameObject prefab, float ahead, float above) =>
        GameObject.Instantiate(prefab, Player.transform.position + new Vector3(ahead, above, 0), Quaternion.identity);

    [Fact]
    public void LevelStartsAndScrolls()
    {
        Load();
        // With Load's frame this makes 60 frames, one second of game time.
        Play(59);
        var mover = Player.GetComponent<Side_Movement_Controller>();
        Assert.False(World.menugameover.activeSelf);
        Assert.Equal("0", World.scorepoints.text);
        Assert.InRange(mover.tiempoTranscurrido, 0.98f, 1.01f);
        Assert.InRange(Player.transform.position.x, 4.9f, 5.1f);
        Assert.Equal(mover.baseSpeed + mover.tiempoTranscurrido / mover.desmult, mover.ActualSpeed, 5);
    }

    [Fact]
    public void PlayerRidesTheSliderWave()
    {
        Load(spawning: false);
        foreach (float amplitude in new[] { 1, 0.25f })
        {
            // Slider values 0.75 and then 0 expect amplitudes 1 and 0.25, so the wave's amplitude
            // is the slider value plus 0.25.
            Program.Find<Slider>().value = amplitude - 0.25f;
            // 240 frames, four seconds; dividing by the amplitude makes both runs reach -1 and 1.
            var heights = Enumerable.Range(0, 240).Select(_ => { Play(1); return Player.transform.position.y / amplitude; }).ToList();
            Assert.InRange(heights.Min(), -1, -0.99f);
            Assert.InRange(heights.Max(), 0.99f, 1);
        }
    }

    [Fact]
    public void SpawnerSendsWavesAhead()
    {
        Load();
        void FirstOf<T>(float wait, float limit) where T : Component
        {
            // Waits up to 120 frames, two seconds, for the first spawn.
            for (int frame = 0; frame < 120 && Program.Count<T>() == 0; frame++) Play(1);
            var first = Program.Find<T>().transform.position;
            Assert.True(Spawner.GetComponent<Side_Movement_Controller>().tiempoTranscurrido >= wait);
            Assert.Equal(Spawner.transform.position.x, first.x);
            Assert.InRange(first.y, -limit, limit);
        }
        FirstOf<destroygold>(Spawner.startwaitgold, Spawner.goldpos.y);
        FirstOf<bombas>(Spawner.startwait, Spawner.enemypos.y);

        Load();
        // Zero bombs per wave must leave no bomb after three seconds.
        Spawner.enemy1num = 0;
        Play(180);
        Assert.Equal(0, Program.Count<bombas>());
    }

    [Fact]
    public void BombsDriftAtConstantSpeed()
    {
        Load(spawning: false);
        var bomb = Put(Spawner.enemy1, 10, 5);
        float x = bomb.transform.position.x, start = Time.time;
        Play(60);
        // 60 frames at speed -3 should move the bomb about 3 units left, checked to 3 decimals.
        Assert.Equal(bomb.GetComponent<movecontinue>().speed * (Time.time - start), bomb.transform.position.x - x, 3);
    }

    [Fact]
    public void GoldOnThePlayerScores()
    {
        Load(spawning: false);
        var gold = Put(Spawner.gold, 0, 0);
        // Six ahead is beyond the touching distance of 1 between unit boxes, so this gold must
        // stay.
        var stray = Put(Spawner.gold, 6, 2.5f);
        Play(1);
        Assert.DoesNotContain(gold, PlayerLoop.scene);
        Assert.Contains(stray, PlayerLoop.scene);
        string points = Spawner.gold.GetComponent<destroygold>().puntos.ToString();
        Assert.Equal(points, World.scorepoints.text);
        Assert.Equal(points, World.scorepointsOver.text);
    }

    [Fact]
    public void BombsCostHealthUntilGameOver()
    {
        Load();
        Play(89); // bombs are on their way, none has reached the player
        // Each pass drops a bomb on the player and expects vida to fall by puntosvida, so five
        // lives take five passes.
        for (int vida = World.vida; vida > 0; vida = World.vida)
        {
            Assert.False(World.menugameover.activeSelf);
            Put(Spawner.enemy1, 0, 0);
            Play(1);
            Assert.Equal(vida - Spawner.enemy1.GetComponent<bombas>().puntosvida, World.vida);
        }
        Assert.True(World.menugameover.activeSelf);
        Play(1);
        // Equal snapshots after 120 frames mean nothing moves, spawns or scrolls after game over.
        object Frozen() => (PlayerLoop.scene.Count, Player.transform.position, Program.Find<Renderer>().material.mainTextureOffset);
        var frozen = Frozen();
        Play(120);
        Assert.Equal(frozen, Frozen());
    }

    [Fact]
    public void BoundaryClearsWhatLeavesIt()
    {
        Load(spawning: false);
        // The boundary centre is 4 ahead of the player, so this gold is 10 from it; a second later
        // the player is about 5 further and the gold about 15 away, past the 12.5 limit.
        var gold = Put(Spawner.gold, -6, 2.5f);
        Play(1);
        Assert.Contains(gold, PlayerLoop.scene);
        Play(60);
        Assert.DoesNotContain(gold, PlayerLoop.scene);
        Assert.Contains(Player, PlayerLoop.scene);
    }

    [Fact]
    public void BackgroundScrollsWithTime()
    {
        Load(spawning: false);
        var background = Program.Find<scrollbackground>();
        // Time.time is not reset between tests, so this checks the offset against total elapsed
        // time.
        Assert.Equal(Time.time * background.speed, background.GetComponent<Renderer>().material.mainTextureOffset.x, 5);
    }

    [Fact]
    public void RetryReloadsTheScene()
    {
        Load();
        World.quitavida(World.vida);
        var before = PlayerLoop.scene.ToList();
        var retry = World.menugameover.GetComponent<loadscene>();
        // An unknown scene name only logs an error, leaving the scene as it was.
        retry.nextlevelbutton("nowhere");
        Assert.Equal(before, PlayerLoop.scene);
        retry.nextlevelbutton("game");
        // A reload builds only new objects.
        Assert.Empty(before.Intersect(PlayerLoop.scene));
        Play(2);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0", World.scorepoints.text);
    }
}
