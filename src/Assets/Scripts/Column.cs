/*
 * Adds a point through the shared GameController whenever a collider carrying WitchController
 * enters this object's trigger.
 */
using UnityEngine;

public class Column : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<WitchController>() != null)
        {
            GameController.instance.WitchScored();
        }
    }
}
