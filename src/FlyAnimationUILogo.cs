/*
 * Animates a UI Image with the frames of the character chosen in selection, picking one of seven
 * frame lists by the saved "selectedChar" value. Awake fetches the Image and shows a first frame,
 * OnEnable rereads the saved choice each time the object is activated, and Update cycles the
 * chosen list. Because the choice is read only on enable, a new selection saved while this object
 * stays active shows only after its next activation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlyAnimationUILogo : MonoBehaviour
{
    public float flyAnimationSpeed;

    public List<Sprite> animationSprites0;

    public List<Sprite> animationSprites1;

    public List<Sprite> animationSprites2;

    public List<Sprite> animationSprites3;

    public List<Sprite> animationSprites4;

    public List<Sprite> animationSprites5;

    public List<Sprite> animationSprites6;

    private float timer;

    private int i;

    private Image image;

    /// <summary>
    /// Values 0 to 6 select animationSprites0 to animationSprites6; any other value leaves the
    /// sprite unchanged.
    /// </summary>
    private int selected;

    private void OnEnable()
    {
        // Restarting the timer gives the first frame a full interval. i is kept, so the cycle
        // resumes at its old index.
        timer = 0f;
        // A missing key reads as 0, the first character.
        selected = PlayerPrefs.GetInt("selectedChar");
        if (selected == 0)
        {
            image.sprite = animationSprites0[0];
        }
        else if (selected == 1)
        {
            image.sprite = animationSprites1[0];
        }
        else if (selected == 2)
        {
            image.sprite = animationSprites2[0];
        }
        else if (selected == 3)
        {
            image.sprite = animationSprites3[0];
        }
        else if (selected == 4)
        {
            image.sprite = animationSprites4[0];
        }
        else if (selected == 5)
        {
            image.sprite = animationSprites5[0];
        }
        else if (selected == 6)
        {
            image.sprite = animationSprites6[0];
        }
    }

    /// <summary>
    /// Unity runs Awake before the first OnEnable, so image is set by the time OnEnable uses it.
    /// </summary>
    private void Awake()
    {
        i = 0;
        image = GetComponent<Image>();
        // animationSprites0 must have a frame even when another character is chosen.
        image.sprite = animationSprites0[0];
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= flyAnimationSpeed)
        {
            // i is checked against the current list after it is incremented, so an index left from
            // a longer list still wraps: with i at 5 and a four-frame list, i becomes 6, fails the
            // bound and restarts at 0.
            i++;
            if (selected == 0)
            {
                if (i >= animationSprites0.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites0[i];
            }
            else if (selected == 1)
            {
                if (i >= animationSprites1.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites1[i];
            }
            else if (selected == 2)
            {
                if (i >= animationSprites2.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites2[i];
            }
            else if (selected == 3)
            {
                if (i >= animationSprites3.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites3[i];
            }
            else if (selected == 4)
            {
                if (i >= animationSprites4.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites4[i];
            }
            else if (selected == 5)
            {
                if (i >= animationSprites5.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites5[i];
            }
            else if (selected == 6)
            {
                if (i >= animationSprites6.Count)
                {
                    i = 0;
                }
                timer = 0;
                image.sprite = animationSprites6[i];
            }
        }
    }
}
