/*
 * Keeps the witch's audio volume, the slider and the saved volume preference in step. Start loads
 * the saved value into both the audio and the slider. ChangeAudio saves the slider value and
 * applies it to the audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeController : MonoBehaviour
{
    public GameObject witch;
    public Slider volumeSlider;

    AudioSource audio;
    void Start()
    {
        audio = witch.GetComponent<AudioSource>();
        audio.volume = PlayerPrefs.GetFloat("volume");
        volumeSlider.value = PlayerPrefs.GetFloat("volume");
    }

    public void ChangeAudio()
    {
        PlayerPrefs.SetFloat("volume", volumeSlider.value);
        audio.volume = volumeSlider.value;
    }
}
