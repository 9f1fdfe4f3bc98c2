/*
 * Cycles a UI Image through a list of frames at a fixed interval; unlike FlyAnimation, it keeps
 * animating while the game is over.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlyAnimationUI : MonoBehaviour
{
    public float flyAnimationSpeed;

    public List<Sprite> animationSprites;

    private float timer;

    private int i;

    private Image image;

    private void Start()
    {
        i = 0;
        image = GetComponent<Image>();
        // Needs a non-empty list; frame 0 is shown first.
        image.sprite = animationSprites[0];
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= flyAnimationSpeed)
        {
            i++;
            if (i >= animationSprites.Count)
            {
                i = 0;
            }
            // Overshoot is dropped, and at most one frame advances per Update.
            timer = 0;
            image.sprite = animationSprites[i];
        }
    }
}
