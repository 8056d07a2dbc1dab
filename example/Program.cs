// The editor's part: lays out the "game" scene in code, loads it and plays it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // float.Parse reads the arguments in the current culture, and an argument that does not
        // parse throws before any scene is loaded.
        float slider = args.Length > 0 ? float.Parse(args[0]) : 0.75f, seconds = args.Length > 1 ? float.Parse(args[1]) : 20;
        // The layout is kept as a closure over slider, so each later LoadScene("game") rebuilds
        // the scene with the same slider value.
        SceneManager.buildSettings["game"] = () => Game(slider);
        SceneManager.LoadScene("game");
        // With the default 20 seconds this runs frames 1 to 1200, each 1/60 s long.
        for (int frame = 1; frame <= seconds * 60; frame++)
        {
            PlayerLoop.Frame(1f / 60);
            // Only every 60th frame, once per simulated second, gets past here to print a status
            // line.
            if (frame % 60 > 0) continue;
            var player = Find<controlonda>().transform;
            var w = Find<world>();
            Console.WriteLine($"t={Time.time:F1} x={player.position.x:F2} y={player.position.y:F2} speed={player.GetComponent<Side_Movement_Controller>().ActualSpeed:F2}"
                + $" score={w.scorepoints.text} vida={w.vida} bombs={Count<bombas>()} gold={Count<destroygold>()}"
                + $" offset={Find<Renderer>().material.mainTextureOffset.x:F2} gameover={w.menugameover.activeSelf}");
            // On game over the menu's loadscene handler is called with "game", which the tests
            // show replaces every scene object, so a run continues in a fresh scene.
            if (w.menugameover.activeSelf) w.menugameover.GetComponent<loadscene>().nextlevelbutton("game");
        }
    }

    /// <summary>
    /// The scene list holds inactive objects too, and First throws when no object has a T, so
    /// callers need at least one in the scene.
    /// </summary>
    public static T Find<T>() => PlayerLoop.scene.Select(g => g.GetComponent<T>()).First(c => c != null);

    /// <summary>
    /// Counts objects, active or not, so an object with two T components counts once.
    /// </summary>
    public static int Count<T>() => PlayerLoop.scene.Count(g => g.GetComponent<T>() != null);

    /// <summary>
    /// Each GameObject joins PlayerLoop.scene in its constructor, so everything built here is part
    /// of the scene unless it is removed.
    /// </summary>
    public static void Game(float slider)
    {
        var controller = new GameObject { tag = "controlescena" };
        var w = controller.AddComponent<world>();
        w.vida = 5;
        w.scorepoints = controller.AddComponent<Text>();
        // Main and the tests read this object's activeSelf as the game-over flag.
        w.menugameover = new GameObject();
        w.scorepointsOver = w.menugameover.AddComponent<Text>();
        w.menugameover.AddComponent<loadscene>();

        // Player at x 0, spawner at 12 and boundary at 4 all get the same base speed, which keeps
        // these distances while they move.
        var player = Mover(0);
        player.tag = "Player";
        player.AddComponent<Collider>();
        var onda = player.AddComponent<controlonda>();
        onda.speed = 2;
        onda.sliderobject = new GameObject().AddComponent<Slider>();
        onda.sliderobject.value = slider;

        // Prefabs are kept out of the scene.
        var bomb = new GameObject();
        var gold = new GameObject();
        // Out of the scene list the prefabs get no Start, Update or collisions, but Instantiate
        // can still copy them.
        PlayerLoop.scene.RemoveAll(g => g == bomb || g == gold);
        bomb.AddComponent<bombas>().puntosvida = 1;
        bomb.AddComponent<Collider>();
        bomb.AddComponent<movecontinue>().speed = -3;
        gold.AddComponent<destroygold>().puntos = 10;
        gold.AddComponent<Collider>();

        var spawner = Mover(12).AddComponent<controlgame>();
        spawner.enemy1 = bomb; spawner.enemy1num = 4; spawner.enemypos = new Vector3(0, 2, 0);
        spawner.startwait = 1; spawner.spawnwait = 0.5f; spawner.wavewait = 2;
        spawner.gold = gold; spawner.goldnum = 3; spawner.goldpos = spawner.enemypos;
        spawner.startwaitgold = 0.5f; spawner.spawnwaitgold = 0.4f; spawner.wavewaitgold = 1;

        // The boundary holds the view, from 8 behind the player to 4 beyond the spawner.
        var boundary = Mover(4);
        // Overlap compares twice the distance with the summed sizes, so a unit box touches this
        // one while it is within 12.5 of its centre in x and 3.5 in y.
        boundary.AddComponent<Collider>().size = new Vector3(24, 6, 2);
        boundary.AddComponent<destroyboundary>();

        var background = new GameObject();
        background.AddComponent<Renderer>();
        background.AddComponent<scrollbackground>().speed = 0.1f;
    }

    // An object that scrolls right with the player.
    static GameObject Mover(float x)
    {
        var mover = new GameObject();
        mover.transform.position = new Vector3(x, 0, 0);
        // At base speed 5 the player is near x 5 after one second, as LevelStartsAndScrolls
        // checks.
        mover.AddComponent<Side_Movement_Controller>().baseSpeed = 5;
        return mover;
    }
}
