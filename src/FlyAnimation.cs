/*
 * Flips a sprite renderer through a list of frames at a fixed interval and holds the current frame
 * while the game is over.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlyAnimation : MonoBehaviour
{
    public float flyAnimationSpeed;

    public List<Sprite> animationSprites;

    private float timer;

    private int i = 0;

    private SpriteRenderer sprRenderer;

    private void Start()
    {
        i = 0;
        sprRenderer = GetComponent<SpriteRenderer>();
        // animationSprites needs at least one frame.
        sprRenderer.sprite = animationSprites[0];
    }

    private void Update()
    {
        if (!GameOver.gameOver)
        {
            timer += Time.deltaTime;
            if (timer >= flyAnimationSpeed)
            {
                i++;
                if (i >= animationSprites.Count)
                {
                    i = 0;
                }
                // Resetting to 0 drops any overshoot, and at most one frame advances per Update;
                // with a 0.1 s interval and 0.15 s between Updates, the frame changes every 0.15
                // s.
                timer = 0f;
                sprRenderer.sprite = animationSprites[i];
            }
        }
    }
}
