/*
 * Moves a pair of top and bottom boxes across the screen, awards one point when the pair passes
 * the player's column, and recycles the pair at the right edge with a new random gap height.
 */
using UnityEngine;

public class BoxesSlide : MonoBehaviour
{
    public float speed;

    public GameObject box_top;

    public GameObject box_bottom;

    private bool scored;

    private void Start()
    {
        reposition();
    }

    private void Update()
    {
        if (!GameOver.gameOver && !GameOver.inGameTutorial)
        {
            // Moves at speed / 1.5 units per second, so speed 3 gives 2 units per second; nothing
            // moves while the game is over or the tutorial is showing.
            transform.localPosition -= new Vector3(speed / 1.5f * Time.deltaTime, 0f, 0f);
            if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).x - 1.5f)
            {
                reposition();
            }
            // scored limits the award to one point per pass; only reposition clears the flag.
            if (!scored && transform.position.x < -1.38f)
            {
                ScoreManager.score++;
                Sounds.Instance.playSound(2);
                if (References.Instance.InGame.activeSelf)
                {
                    References.Instance.InGame.GetComponentInChildren<SetupScore>().updateScore();
                }
                scored = true;
            }
        }
    }

    public void reposition()
    {
        // In mode 4 reposition does nothing, so the pair is neither moved back nor made scorable
        // again.
        if (ModeSelect.mode != 4)
        {
            scored = false;
            transform.position = new Vector2(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0f)).x + 1.5f, 0f);
            box_bottom.transform.localPosition = new Vector2(box_bottom.transform.localPosition.x, Random.Range(-7f, -2.38f));
            // The top box always sits 11 units above the bottom one, so the gap keeps its size: a
            // bottom box at -4 puts the top at 7.
            box_top.transform.localPosition = new Vector2(box_top.transform.localPosition.x, box_bottom.transform.localPosition.y + 11f);
        }
    }
}
