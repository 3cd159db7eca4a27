/*
 * Drives the game scene, or the menu where a test reloads it, through Program.Step text commands
 * and checks the state text it returns or the components directly. The constructor loads scene 1
 * for each test. Load does not reset PlayerPrefs or Application.quitRequested, so values set by
 * one test can still be there in the next. Find and Step wrap Program so a test can chain several
 * commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs
{
    public Jobs() => Program.Load(1);

    static T Find<T>() => Object.FindObjectOfType<T>();

    /// <summary>
    /// Runs each line in order and returns only the last state; the empty seed is thrown away, so a
    /// call with no lines returns "".
    /// </summary>
    static string Step(params string[] lines) => lines.Aggregate("", (state, line) => Program.Step(line));

    [Fact]
    public void Play()
    {
        Program.Load(0);
        // The scene switch already shows here because Step's frames run after the command.
        Assert.Matches("^scene 1 .* cursor False", Step("play"));
    }

    [Fact]
    public void Quit()
    {
        Program.Load(0);
        Step("quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Select()
    {
        Program.Load(0);
        var menu = Find<SelectOnInout>();
        Step("uparrow");
        menu.eventSystem.SetSelectedGameObject(null);
        Assert.DoesNotContain("PlayButton", Step("downarrow"));
        menu.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);
        Assert.Contains("selected PlayButton", Step("downarrow"));
    }

    [Fact]
    public void Volume()
    {
        PlayerPrefs.SetFloat("volume", 0);
        Program.Load(0);
        // PlayerPrefs is static, so the halved value carries into the second menu load and on into
        // the game, where the witch and the slider are expected at 0.5.
        PlayerPrefs.SetFloat("volume", PlayerPrefs.GetFloat("volume") / 2);
        Program.Load(0);
        Assert.Contains("witch 0.5", Step("play", "escape"));
        Assert.Equal(0.5f, Find<VolumeController>().volumeSlider.value);
        // One command must set both the saved volume and the witch's AudioSource.
        Assert.Matches("volume 0.25 .* witch 0.25", Step("volume 0.25"));
    }

    [Theory]
    [InlineData("space", true)]
    [InlineData("mouse0", true)]
    [InlineData("escape space", false)]
    [InlineData("60 space", false)]
    public void Fly(string steps, bool pushed)
    {
        // Each word is its own Step: "escape" pauses first, and "60" lets 60 frames pass first; in
        // both cases the push must not show.
        Step(steps.Split(' '));
        Assert.Equal(pushed, Find<WitchController>().GetComponent<Rigidbody2D>().velocity.y > 3.9);
    }

    [Fact]
    public void Score()
    {
        // Puts the trigger column on the witch, so the next frame's overlap test fires
        // OnTriggerEnter2D.
        Find<Column>().transform.position = Find<WitchController>().transform.position;
        Assert.Contains("score 1", Step("1"));
        // 250 frames with no input end the game; a WitchScored call after that must leave the
        // score at 1.
        Step("250");
        GameController.instance.WitchScored();
        Assert.Contains("score 1 gameover True", Step("1"));
    }

    [Fact]
    public void GameOver()
    {
        var state = Step("250");
        Assert.Contains("gameover True", state);
        // No Column line whose x is zero or positive may remain in the state.
        Assert.DoesNotMatch(@"Column \(\d", state);
        Assert.Equal(0, Find<MoveBackground>().GetComponent<Rigidbody2D>().velocity.x);
        Assert.Contains("score 0 gameover False", Step("escape", "1"));
    }

    [Fact]
    public void Columns()
    {
        // 0.02 is one frame's deltaTime at timeScale 1.
        Find<ColumnPool>().spawnRate = 0.02f;
        Assert.Matches(@"Column \(10.00, .*\n  Column \(9.88, ", Step("6"));
        Assert.All(Object.FindObjectsOfType<Column>(), c => Assert.InRange(c.transform.position.y, -1, 3.5f));
    }

    [Fact]
    public void Scrolling()
    {
        // Index 0 and 1 are the two grounds: the template column is inactive and skipped, and
        // anything the pool creates is added after them.
        var scrolling = Object.FindObjectsOfType<ScrollingScript>();
        scrolling[2].editedScrollSpeed = -1;
        scrolling[3].editedScrollSpeed = -2;
        scrolling[0].transform.position = new(-20, -4.5f);
        var state = Step("1");
        Assert.Contains("Ground (19.97, -4.50)", state);
        Assert.Contains("Column (-15.02, -20.00)\n  Column (-15.03, ", state);
    }

    [Fact]
    public void Mob()
    {
        // The mob stays put at score 0, moves once the score is 3, and stops after the witch dies.
        Assert.Contains("Mob (-8.00", Step("1"));
        GameController.instance.score = 3;
        Assert.Contains("Mob (-7.96", Step("1"));
        GameController.instance.WitchDied();
        Assert.Contains("Mob (-7.96", Step("1"));
    }

    [Fact]
    public void Pause()
    {
        // Escape toggles pause: timeScale, cursor, pause menu and music all flip together.
        Assert.Matches("time 0 cursor True .* paused True music False", Step("escape"));
        Assert.Contains("music True", Step("resumeaudio"));
        Assert.Contains("music False", Step("pauseaudio"));
        Assert.Matches("time 1 cursor False .* paused False music True", Step("escape"));
        Assert.Matches("time 1 .* paused False music True", Step("escape", "resume"));
        Assert.Matches("^scene 0 .* time 1", Step("escape", "menu"));
        Assert.Matches("gameover True .* paused False", Step("play", "250", "escape"));
    }
}
