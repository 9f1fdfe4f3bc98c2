/*
 * Animates a UI Image with the frame list for the current game mode. ModeSelect.mode is read at
 * every frame step, so a mode change takes effect at the next step without any call. Modes 0 to 3
 * have lists; for any other mode the image keeps its current frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlyAnimationUIMode : MonoBehaviour
{
    public float flyAnimationSpeed;

    public List<Sprite> animationSprites0;

    public List<Sprite> animationSprites1;

    public List<Sprite> animationSprites2;

    public List<Sprite> animationSprites3;

    private float timer;

    private int i;

    private Image image;

    private void Start()
    {
        i = 0;
        image = GetComponent<Image>();
        // Until the first step, frame 0 of mode 0 is shown whatever the current mode is.
        image.sprite = animationSprites0[0];
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= flyAnimationSpeed)
        {
            // i carries across mode changes and is checked against the new list after the
            // increment: switching to a three-frame list with i at 4 gives 5, which wraps to 0.
            i++;
            if (ModeSelect.mode == 0)
            {
                if (i >= animationSprites0.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites0[i];
            }
            else if (ModeSelect.mode == 1)
            {
                if (i >= animationSprites1.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites1[i];
            }
            else if (ModeSelect.mode == 2)
            {
                if (i >= animationSprites2.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites2[i];
            }
            else if (ModeSelect.mode == 3)
            {
                if (i >= animationSprites3.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites3[i];
            }
        }
    }
}
