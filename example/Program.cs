// Does the Unity player's part: builds the two scenes and plays them.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

public static class Program
{
    /// <summary>
    /// Returns the first T on an active GameObject, in creation order, or null when none carries
    /// one.
    /// </summary>
    static T Find<T>() => Object.FindObjectOfType<T>();

    /// <summary>
    /// Builder for scene 0; nothing runs here, since Awake and the rest come from the Frame that
    /// loaded the scene.
    /// </summary>
    public static void Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<ClickPlay>();
        menu.AddComponent<ClickQuit>();
        menu.AddComponent<PlayerSettings>();
        var select = menu.AddComponent<SelectOnInout>();
        select.eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        select.selectedObject = new GameObject("PlayButton");
    }

    /// <summary>
    /// All bodies in the game scene come from here, with gravityScale 0 unless given, so of these
    /// only the witch (given 1) is pulled down: one frame at timeScale 1 lowers its velocity.y by
    /// 9.81 * 1 * 0.02 = 0.1962.
    /// </summary>
    static GameObject Body(string name, float x, float y, float width, float height, float gravity = 0)
    {
        var body = new GameObject(name);
        body.transform.position = new(x, y);
        body.AddComponent<BoxCollider2D>().size = new(width, height);
        body.AddComponent<Rigidbody2D>().gravityScale = gravity;
        return body;
    }

    public static void Game()
    {
        var witch = Body("Witch", -1, 0, 0.8f, 0.8f, 1);
        witch.AddComponent<AudioSource>();
        witch.AddComponent<WitchController>();
        // As a trigger, the column raises OnTriggerEnter2D instead of OnCollisionEnter2D; switched
        // off, Frame neither moves, tests nor messages it, and all five pool prefab slots point at
        // it.
        var column = Body("Column", 0, 0, 1, 2);
        column.GetComponent<BoxCollider2D>().isTrigger = true;
        column.AddComponent<ScrollingScript>();
        column.AddComponent<Column>();
        column.SetActive(false);
        var pool = new GameObject("Pool").AddComponent<ColumnPool>();
        pool.columnPrefab1 = pool.columnPrefab2 = pool.columnPrefab3 = pool.columnPrefab4 = pool.columnPrefab5 = column;
        // Runs for x = 0 and x = 20: two 20-wide strips meeting at x = 10.
        for (int x = 0; x <= 20; x += 20)
        {
            var ground = Body("Ground", x, -4.5f, 20, 1);
            ground.AddComponent<ScrollingScript>();
            ground.AddComponent<MoveBackground>();
        }
        Body("Mob", -8, 0, 1, 9).AddComponent<MobScript>();
        var game = new GameObject("Game").AddComponent<GameController>();
        game.witch = witch;
        game.scoreText = new GameObject("Score").AddComponent<Text>();
        game.scoreText.text = "0";
        game.gameOverText = new GameObject("GameOver");
        // Before PauseScript, which hides it.
        var pauseMenu = new GameObject("PauseMenu");
        pauseMenu.AddComponent<ExitScript>();
        var volume = pauseMenu.AddComponent<VolumeController>();
        volume.witch = witch;
        volume.volumeSlider = pauseMenu.AddComponent<Slider>();
        // Step reports this canvas's activeSelf as "paused" and the camera's isPlaying as "music".
        var pause = new GameObject("Pause").AddComponent<PauseScript>();
        pause.camera = new GameObject("Camera");
        pause.camera.AddComponent<AudioSource>().Play();
        pause.canvas = pauseMenu;
        pause.canvas2 = new GameObject("Submenu");
        pause.canvas3 = new GameObject("Submenu");
        pause.canvas2.SetActive(false);
        pause.canvas3.SetActive(false);
    }

    /// <summary>
    /// timeScale is static and a pause can leave it at 0, which would stop physics in later frames.
    /// The Frame call destroys every object, runs the chosen builder and gives the new scripts
    /// Awake, Start, FixedUpdate and Update in that one frame.
    /// </summary>
    public static void Load(int scene)
    {
        Time.timeScale = 1;
        Engine.scenes = [Menu, Game];
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Main()
    {
        Load(0);
        // quitRequested is checked before reading, so after "quit" the loop ends without waiting
        // for another line.
        for (string line; !Application.quitRequested && (line = ReadLine()) != null;)
        {
            WriteLine(Step(line));
        }
    }

    public static string Step(string line)
    {
        var words = line.Split(' ');
        var key = KeyCode.None;
        var frames = 0;
        var volume = Find<VolumeController>();
        // Only the game scene has a VolumeController, so in the menu pause stays null and the
        // pause commands do nothing.
        var pause = volume == null ? null : Find<PauseScript>();
        switch (words[0])
        {
            // SceneManager.LoadScene only marks a scene as pending, and the Frame below applies
            // it, so this Step already reports the new scene.
            case "play": Find<ClickPlay>()?.RemoveCursor(); Find<ClickPlay>()?.LoadByIndex(1); break;
            case "quit": Find<ClickQuit>()?.Quit(); break;
            case "resume": pause?.Resume(); break;
            case "menu": Find<ExitScript>()?.LoadByIndex(0); break;
            case "pauseaudio": pause?.PauseAudio(); break;
            case "resumeaudio": pause?.ResumeAudio(); break;
            // Without a VolumeController this falls to default, where "volume" is neither number
            // nor key, so one plain frame runs; setting the slider field does not call ChangeAudio
            // by itself.
            case "volume" when volume != null: volume.volumeSlider.value = float.Parse(words[1]); volume.ChangeAudio(); break;
            // int.TryParse runs first, so "3" means three frames, never KeyCode 3; otherwise the
            // word is a key name in any case, e.g. "escape". A word that is neither leaves frames
            // 0 and key None.
            default: _ = int.TryParse(words[0], out frames) || System.Enum.TryParse(words[0], true, out key); break;
        }
        // At least one frame, with the key pressed on each: for 3, frames goes 3, 2, 1, 0, giving
        // three frames; 0 gives one.
        do
        {
            Engine.Frame(key);
        }
        while (--frames > 0);
        // PauseScript is looked up again because the command may have changed scenes.
        var game = GameController.instance;
        pause = Find<PauseScript>();
        var state = $"scene {SceneManager.GetActiveScene().buildIndex} volume {PlayerPrefs.GetFloat("volume")} time {Time.timeScale} cursor {Cursor.visible} " + (game == null
            ? $"selected {Find<EventSystem>().currentSelectedGameObject?.name}"
            : $"score {game.scoreText.text} gameover {game.gameOverText.activeSelf} witch {game.witch.GetComponent<AudioSource>().volume} paused {pause.canvas.activeSelf} music {pause.camera.GetComponent<AudioSource>().isPlaying}");
        // A body named Ground at (20, -4.5) prints as "  Ground (20.00, -4.50)".
        foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            state += $"\n  {body.gameObject.name} {body.transform.position}";
        }
        return state;
    }
}
