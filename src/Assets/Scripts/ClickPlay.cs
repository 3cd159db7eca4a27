/*
 * Button handlers for UI events: one loads a scene by its build index, the other hides the mouse
 * cursor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClickPlay : MonoBehaviour
{
    public void LoadByIndex(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void RemoveCursor()
    {
        Cursor.visible = false;
    }
}
