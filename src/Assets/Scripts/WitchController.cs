/*
 * Player control: Space or a left click clears velocity and pushes the body up by upForce. Any
 * collision stops the body, marks it dead and tells GameController that the game is over.
 */
using UnityEngine;

public class WitchController : MonoBehaviour
{
    Rigidbody2D rb2d;

    public float upForce;

    private bool isDead = false;

    void Start()
    {
        isDead = false;
        rb2d = GetComponent<Rigidbody2D>();
        // This overrides any value set in the Inspector.
        upForce = 200f;

        rb2d.velocity = Vector2.zero;
    }

    void Update()
    {
        // Input counts only at normal time scale, so clicks in the pause menu do not push the
        // witch.
        if (isDead == false && Time.timeScale >= 0.999f)
        {
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
            {
                // Clearing velocity first makes each push the same regardless of falling speed.
                rb2d.velocity = Vector2.zero;
                rb2d.AddForce(new Vector2(0, upForce));
            }
        }
    }

    void OnCollisionEnter2D()
    {
        rb2d.velocity = Vector2.zero;
        isDead = true;
        GameController.instance.WitchDied();
    }
}
