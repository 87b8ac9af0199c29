/*
 * Ends the level or game through GameManager when a chosen stat crosses a threshold: Start
 * subscribes to that stat's change listener, each change is tested against the threshold in the
 * direction positiveBounds selects, and triggerEnd maps isLoss and endGame to one of four
 * GameManager calls.
 */
using UnityEngine;

public class StatEndLevel : MonoBehaviour
{
    public StatCollection stats;
    public float threshold = 0;
    [Tooltip("Whether to fire on <= threshold (T) -- otherwise (F), fire on >= threshold")]
    public bool positiveBounds = true;
    public string focusedStatId = "";
    public string id = "no id provided";
    public string message = "no message provided";
    [Tooltip("Is this a loss or a win?")]
    public bool isLoss = true;
    [Tooltip("Does this end the level or the game?")]
    public bool endGame = false;

    /// <summary>
    /// Guards against adding the listener more than once.
    /// </summary>
    bool didInit = false;

    // Use this for initialization
    void Start()
    {
        if (!didInit) {
            var stat = stats.getStatObject(focusedStatId);
            stat.listener += onStatUpdate;
            didInit = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void onStatUpdate(float newVal, float oldVal, ClampedFloatStat stat)
    {
        if (positiveBounds)
        {
            // Fires on every qualifying update, not just the first crossing, so a stat that keeps
            // changing below the threshold calls triggerEnd again each time.
            if (newVal <= threshold)
            {
                triggerEnd();
            }
        } else if (newVal >= threshold)
        {
            triggerEnd();
        }
    }

    void triggerEnd()
    {
        if (isLoss)
        {
            if (endGame)
            {
                GameManager.instance.LoseGame(id, message);
            }
            else
            {
                GameManager.instance.LoseLevel(id, message);
            }
        }
        else
        {
            if (endGame)
            {
                GameManager.instance.WinGame(id, message);
            }
            else
            {
                GameManager.instance.WinLevel(id, message);
            }
        }
    }
}
