/*
 * Shows the tutorial child that matches ModeSelect.mode when enabled, and in voice mode shows the
 * nothingHappens panel after 10 seconds.
 */
using UnityEngine;

public class SetupTutorial : MonoBehaviour {

    float timer;

    void OnEnable()
    {
        // All children are hidden first so that only one tutorial shows.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        // Modes 0, 3 and 4 share the tutorial at child 0.
        if (ModeSelect.mode == 0 || ModeSelect.mode == 3 || ModeSelect.mode == 4)
        {
            //hold tutorial
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (ModeSelect.mode == 1)
        {
            timer = 0;
            //voice tutorial
            transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (ModeSelect.mode == 2)
        {
            //tap tutorial
            transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    void Update()
    {
        // The timer only runs while the panel is hidden and resets when the panel is shown, so it
        // starts again after the panel closes.
        if (ModeSelect.mode == 1 && !References.Instance.nothingHappens.activeSelf)
        {
            if (timer >= 10)
            {
                timer = 0;
                References.Instance.nothingHappens.SetActive(true);
            }
            else
            {
                timer += Time.deltaTime;
            }
        }
    }
}
