/*
 * Drives a bool signal from 3D trigger and collision contacts, counted in overlaps. Update moves a
 * state machine from waiting, through an optional hold time and an optional start delay, to
 * reacting, and then through an optional end delay back to waiting. activationType decides what
 * value the reaction sets. Each Finish method ends one stage and falls through to the next one at
 * once when that stage's time is zero.
 */
using UnityEngine;

public class OverlapBool : MonoBehaviour, IBoolSignal  {

    public enum ActivationType {
        SetStateWhileOverlappedThenUnset,
        AssignStateOnOverlap,
        ToggleStateOnOverlap
    }

    public ActivationType activationType;
    /// <summary>
    /// Serves as the reacting value for assign and while-overlapped, and as the first value for
    /// toggle.
    /// </summary>
    public bool initialState = false;

    public float requiredHoldToStart;
    public float delayBeforeActivation;  // delay between requirement met and start
    public float delayBeforeDeactivation;  // delay between requirement met and stop; handles the hold case

    private enum ReactionState {
        WaitingForInput,
        WaitingToMeetRequirements,
        CountingDownToReact,
        Reacting,
        CountingDownToEndReaction,
    }
    private ReactionState reactionState;

    private int overlaps; // objects inside now
    private bool overlapped { get { return overlaps > 0; } }
    private float countdown;

    private bool lastState;

    /// <summary>
    /// Starts false, not !initialState, until the first reaction or end.
    /// </summary>
    public bool boolSignal;

    // Use this for initialization
	void Start () {
        lastState = initialState;
    }


    public void FinishWaitingForInput() {
        if (requiredHoldToStart > 0) {
            // check if enough [time] has passed [while overlapping] to satisfy the requirements
            countdown = requiredHoldToStart;
            reactionState = ReactionState.WaitingToMeetRequirements;
        } else {
            FinishWaitingForRequirements();
        }
    }

    public void FinishWaitingForRequirements() {
        if (delayBeforeActivation > 0) {
            reactionState = ReactionState.CountingDownToReact;
            // Adding carries the overshoot of the hold: with hold 0.5 and delay 0.2, a hold that
            // ends at -0.01 leaves 0.19 to wait.
            countdown += delayBeforeActivation;
        } else {
            FinishCountingDownToReact();
        }
    }

    public void FinishCountingDownToReact() {
        StartReaction();
    }

    public void StartReaction() {
        reactionState = ReactionState.Reacting;
        if (activationType == ActivationType.AssignStateOnOverlap) {
            boolSignal = initialState;
        } else if (activationType == ActivationType.ToggleStateOnOverlap) {
            // Toggle alternates between initialState and its opposite, starting with initialState.
            boolSignal = lastState;
            lastState = !lastState;
        } else if (activationType == ActivationType.SetStateWhileOverlappedThenUnset) {
            boolSignal = initialState;
        }
    }

    public void FinishReacting() {
        if (delayBeforeDeactivation > 0) {
            reactionState = ReactionState.CountingDownToEndReaction;
            countdown = delayBeforeDeactivation;
        } else {
            EndReaction();
        }
    }

    public void EndReaction() {
        reactionState = ReactionState.WaitingForInput;
        // Assign and toggle keep their value after the reaction ends.
        if (activationType == ActivationType.SetStateWhileOverlappedThenUnset) {
            boolSignal = !initialState;
        }
    }

    // Update is called once per frame
    void Update () {
	    // A hold countdown pauses while nothing overlaps and resumes on the next overlap, because
	    // only the start delay keeps running without contact.
	    if(overlapped) {
            if (reactionState == ReactionState.WaitingForInput) {
                FinishWaitingForInput();
            } else if (reactionState == ReactionState.WaitingToMeetRequirements) {
                countdown -= Time.deltaTime;
                if (countdown <= 0) {
                    FinishWaitingForRequirements();
                }
            } else if (reactionState == ReactionState.CountingDownToReact) {
                countdown -= Time.deltaTime;
                if (countdown <= 0) {
                    FinishCountingDownToReact();
                }
            }
        } else {
            // Once the hold is met, the start delay finishes even if the contact has ended.
            if (reactionState == ReactionState.CountingDownToReact) {
                countdown -= Time.deltaTime;
                if (countdown <= 0) {
                    FinishCountingDownToReact();
                }
            }
        }

        // This runs after the checks above, so a reaction started this frame ends here at once if
        // nothing overlaps.
        if(reactionState == ReactionState.Reacting) {
            if (!overlapped) {
                FinishReacting();
            }
        } else if (reactionState == ReactionState.CountingDownToEndReaction) {
            countdown -= Time.deltaTime;
            if (countdown <= 0) {
                EndReaction();
            } else if (overlapped) {
                StartReaction();
            }
        }
	}

    void OnTriggerEnter() {
        overlaps++;
    }

    void OnTriggerExit() {
        overlaps--;
    }

    void OnCollisionEnter() {
        OnTriggerEnter();
    }

    void OnCollisionExit() {
        OnTriggerExit();
    }

    /// <summary>
    /// Disabling ends any reaction, so a while-overlapped signal returns to its released value.
    /// Overlaps end with no exit then and enter again on enable, so the count starts over.
    /// </summary>
    void OnDisable() {
        overlaps = 0;
        EndReaction();
    }

    public bool getBoolSignal() {
        return boolSignal;
    }

    public void reset() {
        // Sets false whatever the activation type or state.
        boolSignal = false;
    }

    public void resetBoolSignal() {
        reset();
    }
}
