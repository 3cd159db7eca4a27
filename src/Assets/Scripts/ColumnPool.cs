/*
 * Recycles five column objects instead of creating new ones. All five are instantiated at an
 * off-screen parking spot at start. Every spawnRate seconds, the next one in turn is moved to the
 * spawn X at a random height. Placing stops once GameController reports game over, and a column is
 * reused only after the other four have been placed.
 */
using UnityEngine;

public class ColumnPool : MonoBehaviour
{
    private GameObject[] columnPool;
    private float timeSinceSpawned;
    private int currentColumn;

    public GameObject columnPrefab1;
    public GameObject columnPrefab2;
    public GameObject columnPrefab3;
    public GameObject columnPrefab4;
    public GameObject columnPrefab5;

    public float spawnRate = 4f;
    public float columnMin = -1f;
    public float columnMax = 3.5f;
    public float spawnXPosition = 10f;

    /// <summary>
    /// Off-screen position where each column waits until its first placement.
    /// </summary>
    private Vector2 objectPoolPosition = new Vector2(-15f, -20f);

    void Start()
    {
        columnPool = new GameObject[5];
        columnPool[0] = Instantiate(columnPrefab1, objectPoolPosition, Quaternion.identity);
        columnPool[1] = Instantiate(columnPrefab2, objectPoolPosition, Quaternion.identity);
        columnPool[2] = Instantiate(columnPrefab3, objectPoolPosition, Quaternion.identity);
        columnPool[3] = Instantiate(columnPrefab4, objectPoolPosition, Quaternion.identity);
        columnPool[4] = Instantiate(columnPrefab5, objectPoolPosition, Quaternion.identity);
    }

    void Update()
    {
        timeSinceSpawned += Time.deltaTime;
        // The timer keeps counting after game over, but no column is moved then.
        if (GameController.instance.gameOver == false && timeSinceSpawned >= spawnRate)
        {
            timeSinceSpawned = 0f;
            // The float overload of Random.Range picks a height between the limits, e.g. anywhere
            // from -1 to 3.5 with the defaults.
            float spawnYPosition = UnityEngine.Random.Range(columnMin, columnMax);
            columnPool[currentColumn].transform.position = new Vector2(spawnXPosition, spawnYPosition);
            // Cycles through slots 0 to 4; after slot 4 it returns to slot 0, reusing the oldest
            // column.
            currentColumn = (currentColumn + 1) % 5;
        }
    }
}
