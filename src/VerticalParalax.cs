/*
 * Moves three background layers vertically with the player for a parallax effect. Each layer
 * follows the player's y times its own koef, clamped to its min/max range. The layers stay still
 * while the game is over or the in-game tutorial is showing.
 */
using UnityEngine;

public class VerticalParalax : MonoBehaviour {

    public static VerticalParalax Instance { get; private set; }

    public GameObject bckg1, bckg2, bckg3;
    public float bckg1Min, bckg1Max, bckg2Min, bckg2Max, bckg3Min, bckg3Max;
    public float koef1, koef2, koef3;

    public GameObject player;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!GameOver.gameOver && !GameOver.inGameTutorial)
        {
            // For example, player y 4 with koef1 0.5 and range [-1, 1] puts bckg1 at 1.
            bckg1.transform.localPosition = new Vector3(bckg1.transform.localPosition.x, Mathf.Clamp(player.transform.position.y * koef1, bckg1Min, bckg1Max) , bckg1.transform.localPosition.z);
            bckg2.transform.localPosition = new Vector3(bckg2.transform.localPosition.x, Mathf.Clamp(player.transform.position.y * koef2, bckg2Min, bckg2Max), bckg2.transform.localPosition.z);
            bckg3.transform.localPosition = new Vector3(bckg3.transform.localPosition.x, Mathf.Clamp(player.transform.position.y * koef3, bckg3Min, bckg3Max), bckg3.transform.localPosition.z);
        }
        
    }
}
