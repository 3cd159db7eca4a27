/*
 * Offers a single button handler that closes the running application.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickQuit : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
