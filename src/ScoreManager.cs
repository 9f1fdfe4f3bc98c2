/*
 * Holds the run's score as a shared static; updateScore only logs it.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public static int score = 0;
    
    public void updateScore()
    {
        print(score);
    }
}
