/*
 * Scrolls an alien leftward at two thirds of the ground's speed during play and, once it is off
 * screen, moves it just past the right edge at a random height.
 */
using Prime31;
using UnityEngine;

public class AlienSlide : MonoBehaviour
{
    public float speed;

    private void Start()
    {
        // Speed is copied once from GroundSlide, so later changes to the ground speed don't reach
        // this alien.
        speed = References.Instance.Fonas.GetComponentInChildren<GroundSlide>().speed;
    }

    private void Update()
    {
        if (!GameOver.gameOver && !GameOver.inGameTutorial)
        {
            transform.position -= new Vector3(speed / 1.5f * Time.deltaTime, 0f, 0f);
            if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).x - 1f)
            {
                reposition();
            }
        }
    }

    public void reposition()
    {
        // The respawn x is 1 unit right of the screen edge, and y is then drawn between -3 and 5.
        transform.position = new Vector2(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0f)).x + 1f, 0f);
        transform.position = new Vector2(transform.position.x, Random.Range(-3f, 5f));
    }
}
