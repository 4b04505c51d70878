// The host's part: builds the scene in code and plays its frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Program.Build();
// Both arguments are required; a missing one, or one that float.Parse rejects, throws before any
// frame plays.
Input.axes["Horizontal"] = float.Parse(args[0]);
Input.axes["Vertical"] = float.Parse(args[1]);
var stabbed = false;
// Stops after 600 frames of 1/60 s, which is ten seconds, or as soon as LoadScene has recorded a
// scene name.
for (var frame = 1; frame <= 600 && SceneManager.loadedScene == null; frame++)
{
    SceneManager.PlayFrame(1 / 60f);
    // The stab animation's event: the player dies once, when the stab lands.
    if (!stabbed && GameObject.Find("Stabber").GetComponent<Animator>().GetInteger("Special") == 1)
    {
        // The flag keeps Die from running again on later frames where Special still reads 1.
        stabbed = true;
        GameObject.Find("Player").GetComponent<PlayerScript>().Die();
    }
    // Every 30th frame, each half second, prints each object's position and its Animator
    // parameters as [name, value] pairs.
    if (frame % 30 == 0)
    {
        foreach (var o in SceneManager.objects)
        {
            var parameters = string.Join(" ", o.components.OfType<Animator>().SelectMany(a => a.parameters));
            Console.WriteLine($"{o.name} {o.transform.position.x:0.00} {o.transform.position.y:0.00} {parameters}");
        }
    }
}
// Prints nothing after the colon when no scene was loaded.
Console.WriteLine("Scene loaded: " + SceneManager.loadedScene);

public partial class Program
{
    /// <summary>
    /// Queued objects walk straight up at 0.5 units per second, so each 1/60 s frame moves them
    /// about 0.0083.
    /// </summary>
    static GameObject Create(string name, float y, bool queued)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(0, y, 0);
        o.AddComponent<Animator>();
        o.AddComponent<Collider2D>();
        if (queued)
        {
            o.AddComponent<AudioSource>();
            var queue = o.AddComponent<QueueScript>();
            queue.speed = 0.5f; queue.sideY = 1;
        }
        return o;
    }

    public static void Build()
    {
        // Must run first: each GameObject constructor adds itself to SceneManager.objects, so the
        // last scene's objects would otherwise remain.
        SceneManager.NewScene();
        var player = Create("Player", 0, true);
        var script = player.AddComponent<PlayerScript>();
        script.speed = 1; script.timeToActivate = 1; script.timeToFade = 2; script.scene = "GameOver";
        Create("Soldier2", -1.5f, false);
        var stabber = Create("Stabber", -4, true);
        var stab = stabber.AddComponent<StabScript>();
        stab.timeToStart = 2; stab.target = player; stab.speed = 2; stab.waitToRun = 0.5f;
        var run = stabber.AddComponent<RunAfterKill>();
        run.enabled = false; run.target = new GameObject("Door"); run.speed = 3; run.timeRunning = 1;
        run.target.transform.position = new Vector3(8, 0, 0);
        new GameObject("TomaTuPutoFundidoEnNegro_0").AddComponent<Animator>();
    }
}
