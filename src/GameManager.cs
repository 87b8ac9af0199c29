using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends levels and the game, and holds the interaction mode.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum InteractionMode { Play, Menu }

    public static GameManager instance;

    public InteractionMode mode;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Goes on to the next scene.
    /// </summary>
    public void WinLevel(string id, string message)
    {
        Debug.Log(message);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    /// <summary>
    /// Plays the same scene again.
    /// </summary>
    public void LoseLevel(string id, string message)
    {
        Debug.Log(message);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void WinGame(string id, string message)
    {
        Debug.Log(message);
        SceneManager.LoadScene(0);
    }

    public void LoseGame(string id, string message)
    {
        Debug.Log(message);
        SceneManager.LoadScene(0);
    }
}
