/*
 * Holds the shared game state that other scripts read through the static instance: the game-over
 * flag, the base scroll speed and the score. Awake claims the singleton, hides the game-over text
 * and applies the saved volume to the witch's audio. Collisions then call WitchScored and
 * WitchDied. Pressing Escape after game over reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public static GameController instance;

    public GameObject gameOverText;
    public GameObject witch;

    public Text scoreText;

    public bool gameOver = false;
    public float scrollSpeed;

    public int score = 0;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the setup below still runs for this
            // object.
            Destroy(gameObject);
        }
        gameOver = false;
        gameOverText.SetActive(false);
        // A negative X speed means leftward movement; ScrollingScript falls back to this value.
        scrollSpeed = -1.5f;

        witch.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
    }

    void Update()
    {
        if (gameOver && Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void WitchScored()
    {
        // Points reached after the witch has died are ignored.
        if (gameOver)
        {
            return;
        }
        score++;
        scoreText.text = score.ToString();
    }

    public void WitchDied()
    {
        gameOverText.SetActive(true);
        gameOver = true;
    }
}
