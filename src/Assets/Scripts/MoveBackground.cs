/*
 * Loops a scrolling background. Once this object has moved left by its collider's width, it jumps
 * ahead by twice that width.
 */
using UnityEngine;

public class MoveBackground : MonoBehaviour
{
    private BoxCollider2D groundCollider;
    private float groundHorizontalLength;

    void Start()
    {
        groundCollider = GetComponent<BoxCollider2D>();
        groundHorizontalLength = groundCollider.size.x;
    }

    void Update()
    {
        if (transform.position.x <= -groundHorizontalLength)
        {
            Reposition();
        }
    }

    private void Reposition()
    {
        // For example, with a width of 20, a tile reaching x = -20 is moved to x = 20.
        Vector2 groundOffSet = new Vector2(groundHorizontalLength * 2f, 0);
        transform.position = (Vector2)transform.position + groundOffSet;
    }
}
