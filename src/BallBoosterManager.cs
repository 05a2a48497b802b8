/*
 * Counts ball loops on a progress bar set in Start to run from 0 to 8. Once that bar is full and
 * the level bar is not, it sends OnLoopProgressMax to the level director. OnLoop is called once
 * per loop, and ResetLoopCount clears the count.
 */
using UnityEngine;

public class BallBoosterManager : MonoBehaviour {
    public ProgressBar loopProgress;
    public ProgressBar levelProgress;
    public Component levelDirector;

    /// <summary>
    /// Looks up the scene object named "BallBoosters" on every call and returns null if there is
    /// none.
    /// </summary>
    public static BallBoosterManager Get() {
        GameObject go = GameObject.Find("BallBoosters");
        return (null != go) ? go.GetComponent<BallBoosterManager>() : null;
    }

    public int LoopCount {
        get {
            // The cast truncates the float, so a value of 3.7 reads as 3.
            return (int)loopProgress.Value;
        }

        set {
            loopProgress.Value = value;
        }
    }

    public void OnLoop() {
        if (loopProgress.Value < loopProgress.Maximum) {
            loopProgress.PerformStep();
        }
        // This check comes after the guarded step, so the message fires on the loop that fills the
        // bar and on every later loop until ResetLoopCount, as long as the level bar is below its
        // maximum.
        if (loopProgress.Value >= loopProgress.Maximum &&
             levelProgress.Value < levelProgress.Maximum) {
            levelDirector.SendMessage("OnLoopProgressMax");
        }
    }

    public void ResetLoopCount() {
        loopProgress.Value = 0.0f;
    }

    // Use this for initialization
    void Start () {
        loopProgress.Minimum = 0.0f;
        loopProgress.Maximum = 8.0f;
        loopProgress.MinColor = new Color(0.2f, 0.5f, 0.5f, 1.0f);
        loopProgress.MaxColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
    }

    // Update is called once per frame
    void Update () {
        // In the editor only, pressing L fills the bar so OnLoop sends the message at once.
        if (Application.isEditor && Input.GetKeyDown("l")) {
            loopProgress.Value = loopProgress.Maximum;
            OnLoop();
        }
    }
}
