/*
 * Sets this body's horizontal velocity once at start and stops it at game over.
 */
using UnityEngine;

public class ScrollingScript : MonoBehaviour
{
    public float editedScrollSpeed;

    Rigidbody2D rb2d;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

        // A nonzero editedScrollSpeed wins only if it is greater than the shared speed, e.g. -0.5
        // beats -1.5, while -3 or 0 fall back to -1.5.
        if (editedScrollSpeed > GameController.instance.scrollSpeed && editedScrollSpeed != 0f)
        {
            rb2d.velocity = new Vector2(editedScrollSpeed, 0);
        }
        else
        {
            rb2d.velocity = new Vector2(GameController.instance.scrollSpeed, 0);
        }
    }

    void Update()
    {
        if (GameController.instance.gameOver == true)
        {
            rb2d.velocity = Vector2.zero;
        }
    }
}
