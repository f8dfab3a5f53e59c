/*
 * Holds the shared game state and whether the main coroutine is running.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    public GameState gameStatus;
    public bool MainCoroutineRunning;

    void Awake()
    {
        Instance = this;
    }
}
