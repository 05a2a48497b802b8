/*
 * Keeps an array of balls in play and caches the scene instance in a static field on first lookup.
 * ballsInPlay changes only through UpdateBallArray, so BallsInPlay and BallCount reflect the last
 * refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallManager : MonoBehaviour {
    public GameObject[] ballsInPlay;

    private static BallManager _ballManager = null;

    public static BallManager Get() {
        // A null lookup is not cached, so the search is retried on the next call.
        if (null == _ballManager) {
            _ballManager = FindObjectOfType(typeof(BallManager)) as BallManager;
        }

        return _ballManager;
    }

    public GameObject[] BallsInPlay {
        get {
            return ballsInPlay;
        }
    }
    
    public int BallCount {
        get {
            return ballsInPlay.Length;
        }
    }

    public GameObject[] UpdateBallArray() {
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
        var list = new List<GameObject>();
        foreach (GameObject ball in balls) {
            // Only objects both tagged and named exactly "Ball" are kept.
            if ("Ball" == ball.name)
                list.Add(ball);
        }
        ballsInPlay = list.ToArray();
        return ballsInPlay;
    }
}
