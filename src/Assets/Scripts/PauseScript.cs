/*
 * Escape toggles pause while the game is running. Pausing shows the pause canvas and the cursor,
 * pauses the camera's audio and sets timeScale to 0. Unpausing reverses this and also hides two
 * further canvases. Resume does the same from a button but hides only the first canvas. After game
 * over, Escape is handled by GameController instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public GameObject canvas;
    public GameObject canvas2;
    public GameObject canvas3;

    public GameObject camera;

    public bool paused;

    AudioSource audio;

    void Start()
    {
        canvas.SetActive(false);

        audio = camera.GetComponent<AudioSource>();
    }
    void Update()
    {
        // Update still runs while timeScale is 0, so Escape is read while paused.
        if (Input.GetKeyDown(KeyCode.Escape) && GameController.instance.gameOver == false)
        {
            if (paused == true)
            {
                Time.timeScale = 1f;
                canvas.SetActive(false);
                canvas2.SetActive(false);
                canvas3.SetActive(false);
                Cursor.visible = false;
                paused = false;
                audio.Play();
            }
            else if (paused == false)
            {
                canvas.SetActive(true);
                Cursor.visible = true;
                paused = true;
                audio.Pause();
                Time.timeScale = 0f;
            }
        }
    }

    public void Resume()
    {
        Time.timeScale = 1f;
        canvas.SetActive(false);
        Cursor.visible = false;
        paused = false;
        audio.Play();
    }

    public void ResumeAudio()
    {
        audio.Play();
    }

    public void PauseAudio()
    {
        audio.Pause();
    }
}
