/*
 * Shows the entries of objects one at a time with an on period and an off period of random length.
 * currentPlaySequence holds indices into objects, and currentPlayIndex is the position in it.
 * Update runs a timer that alternates StartFrame and EndCurrentFrame. At the end of the sequence,
 * FinishCurrentSequence stops, restarts or reshuffles as cycleMode says.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowOneObjectAtATime : MonoBehaviour {
    public enum CycleMode {
        once,
        loop,
        pingpong,
        randomNew,
        shuffle,
    }

    public GameObject[] objects;
    public CycleMode cycleMode = CycleMode.shuffle;
    public bool shuffleOnStart = true;
    public float minTimeOn = 0.5f;
    public float maxTimeOn = 0.5f;
    public float minTimeOff = 0f;
    public float maxTimeOff = 0f;
    public bool isPlaying = true;

    /// <summary>
    /// Holds indices into objects, not the objects.
    /// </summary>
    private List<int> currentPlaySequence = new List<int>();
    private int currentPlayIndex = 0;

    public bool isOn = false;
    public float timeRemaining = 0;


	// Use this for initialization
	void Start () {
        for (int i = 0; i < objects.Length; i++) {
            currentPlaySequence.Add(i);
            // Every object starts hidden.
            objects[i].SetActive(false);
        }
        if (shuffleOnStart) {
            ChanceUtils.Shuffle(currentPlaySequence);
        }
        if (cycleMode == CycleMode.pingpong) {
            // Pingpong appends the reversed order, so [2, 0, 1] becomes [2, 0, 1, 1, 0, 2] and
            // each end object shows twice in a row.
            for (int i = objects.Length - 1; i >= 0; i--) {
                currentPlaySequence.Add(currentPlaySequence[i]);
            }
        }
        if (isOn) {
            StartFrame(0);
        } else {
            EndCurrentFrame();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (isPlaying) {
            timeRemaining -= Time.deltaTime;
            if (timeRemaining <= 0) {
                if (isOn) {
                    EndCurrentFrame();
                } else {
                    if(cycleMode == CycleMode.randomNew) {
                        // An index equal to the current one moves up by one with wraparound: with
                        // 3 entries and current 2, a pick of 2 becomes 0, so no object repeats
                        // back to back when there are at least two.
                        int newPlayIndex = Random.Range(0, currentPlaySequence.Count);
                        if(newPlayIndex == currentPlayIndex){
                            newPlayIndex += 1;
                            if(newPlayIndex >= currentPlaySequence.Count) {
                                newPlayIndex = 0;
                            }
                        }
                        StartFrame(newPlayIndex);
                    } else {
                        int newPlayIndex = currentPlayIndex + 1;
                        // Every mode but randomNew moves forward through the sequence; randomNew
                        // never reaches its end.
                        if (newPlayIndex >= currentPlaySequence.Count) {
                            FinishCurrentSequence();
                        } else {
                            StartFrame(newPlayIndex);
                        }
                    }
                }
            }
        }
	}

    void StartFrame(int index) {
        // Hiding the current object first keeps at most one shown.
        objects[currentPlaySequence[currentPlayIndex]].SetActive(false);
        objects[currentPlaySequence[index]].SetActive(true);
        currentPlayIndex = index;
        isOn = true;
        // The float Range includes both ends.
        timeRemaining = Random.Range(minTimeOn, maxTimeOn);
    }

    void EndCurrentFrame() {
        objects[currentPlaySequence[currentPlayIndex]].SetActive(false);
        isOn = false;
        // With zero off time the next object shows one frame later.
        timeRemaining = Random.Range(minTimeOff, maxTimeOff);
    }

    void FinishCurrentSequence() {
        if (cycleMode == CycleMode.once) {
            // Playback stops with nothing shown until isPlaying is set again.
            isPlaying = false;
            isOn = false;
            timeRemaining = 0;
            currentPlayIndex = 0;
        } else if (cycleMode == CycleMode.loop) {
            StartFrame(0);
        } else if (cycleMode == CycleMode.pingpong) {
            StartFrame(0);
        } else if (cycleMode == CycleMode.shuffle) {
            int lastShownObjectId = currentPlaySequence[currentPlayIndex];
            ChanceUtils.Shuffle(currentPlaySequence);
            // When the new order would begin with the object just shown, it swaps places with the
            // last entry: last shown 4 and [4, 1, 3] become [3, 1, 4].
            if(lastShownObjectId == currentPlaySequence[0] && currentPlaySequence.Count > 1) {
                currentPlaySequence[0] = currentPlaySequence[currentPlaySequence.Count - 1];
                currentPlaySequence[currentPlaySequence.Count - 1] = lastShownObjectId;
            }
            StartFrame(0);
        } else {
            Debug.LogWarningFormat("Unhandled cycle end: {0}.", cycleMode);
        }
    }

    public void JumpToObject(GameObject obj) {
        // Uses the first matching position, so pingpong jumps into the first half.
        for(int i = 0; i < currentPlaySequence.Count; i++) {
            if(objects[currentPlaySequence[i]] == obj) {
                StartFrame(i);
                return;
            }
        }
        Debug.LogWarningFormat("Couldn't find object to jump to: {0}", obj.name);
    }
}
