/*
 * xUnit tests that rebuild the example scene, play it in frames of 1/60 s and check positions,
 * facing, Animator parameters, sound and the scene asked for. The scene, input and clock are
 * static, so each test begins with Build. Later assertions in a test depend on every frame played
 * before them in that test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static MovingScript;

public class SceneTests
{
    /// <summary>
    /// Axes are emptied because Input.axes is static and keeps whatever an earlier test set.
    /// </summary>
    static GameObject Build(string name)
    {
        Program.Build();
        Input.axes.Clear();
        return GameObject.Find(name);
    }

    // Plays some seconds; gives where o is then.
    static Vector3 Play(float seconds, GameObject o)
    {
        // Runs one 1/60 s frame for each started sixtieth of a second, so 0.5 gives 30 frames.
        for (var i = 0; i < seconds * 60; i++) SceneManager.PlayFrame(1 / 60f);
        return o.transform.position;
    }

    /// <summary>
    /// Throws KeyNotFoundException when the Animator never set that parameter, rather than giving a
    /// default.
    /// </summary>
    static object Get(string name, string parameter) => GameObject.Find(name).GetComponent<Animator>().parameters[parameter];

    [Fact]
    public void QueueThenInput()
    {
        var player = Build("Player");
        Input.axes["Horizontal"] = -1;
        // The QueueScript on Player moves it up 0.5 × 1/60 in each of 30 frames, which adds up to
        // 0.25.
        Assert.Equal(0.25f, Play(0.5f, player).y, 0.01f);
        Assert.Equal(-0.5f, Play(1, player).x, 0.02f);
        Assert.Equal(-1, player.transform.localScale.x);
        Input.axes["Horizontal"] = 0;
        Input.axes["Vertical"] = -1;
        Play(0.1f, player);
        Assert.Equal((int)Dir.DOWN, Get("Player", "Direction"));
        Input.axes["Vertical"] = 0;
        Play(0.1f, player);
        Assert.Equal((int)Dir.NONE, Get("Player", "Direction"));
    }

    [Fact]
    public void Death()
    {
        var player = Build("Player");
        Play(1.5f, player);
        player.GetComponent<PlayerScript>().Die();
        Assert.Equal(2, Get("Player", "Special"));
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(true, Get("TomaTuPutoFundidoEnNegro_0", "End"));
        Input.axes["Horizontal"] = 1;
        Assert.Equal(0, Play(1.9f, player).x);
        Assert.Null(SceneManager.loadedScene);
        Play(0.2f, player);
        Assert.Equal("GameOver", SceneManager.loadedScene);
    }

    [Fact]
    public void Stab()
    {
        var stabber = Build("Stabber");
        Assert.True(Play(1.9f, stabber).y < -3);
        Assert.True(Play(1.3f, stabber).y > -1.5f);
        Play(0.3f, stabber);
        Assert.Equal(1, Get("Stabber", "Special"));
        Assert.False(stabber.GetComponent<RunAfterKill>().enabled);
        Play(0.4f, stabber);
        Assert.True(stabber.GetComponent<RunAfterKill>().enabled);
    }

    [Fact]
    public void RunAfterTheKill()
    {
        var stabber = Build("Stabber");
        var x = Play(4f, stabber).x;
        Assert.True(Play(0.5f, stabber).x > x + 1);
        x = Play(0.5f, stabber).x;
        Assert.True(stabber.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(4, Get("Soldier2", "Special"));
        Assert.Equal(x, Play(0.2f, stabber).x);
        Assert.Equal(0, stabber.transform.position.z);
    }

    [Fact]
    public void TheAxisPushedFurtherDecides()
    {
        // Only magnitudes are compared, so a negative axis can still win, as -1 does for DOWN.
        Assert.Equal(Dir.NONE, getDirection(0, 0));
        Assert.Equal(Dir.LEFT, getDirection(-1, 0.5f));
        Assert.Equal(Dir.DOWN, getDirection(0.5f, -1));
    }
}
