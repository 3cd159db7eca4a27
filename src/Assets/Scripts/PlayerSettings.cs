/*
 * Sets the saved volume to 1 when GetFloat yields 0, which covers a missing key and a stored zero
 * alike.
 */
using UnityEngine;

public class PlayerSettings : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.GetFloat("volume") == 0f)
        {
            PlayerPrefs.SetFloat("volume", 1f);
        }
    }
}
