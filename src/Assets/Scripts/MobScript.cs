/*
 * Moves this body right at 2.1 units per second only while the score equals attackAtScore (3 by
 * default). It holds still at any other score and after game over, because velocity is reassigned
 * on every physics step.
 */
using UnityEngine;

public class MobScript : MonoBehaviour
{

    Rigidbody2D rb2d;
    public int attackAtScore = 3;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = Vector2.zero;
    }

    void FixedUpdate()
    {
        if (GameController.instance.score == attackAtScore)
        {
            rb2d.velocity = new Vector2(2.1f, 0f);
        }
        else
        {
            rb2d.velocity = Vector2.zero;
        }
        if (GameController.instance.gameOver == true)
        {
            rb2d.velocity = Vector2.zero;
        }
    }
}
