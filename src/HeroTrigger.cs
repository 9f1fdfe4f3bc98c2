/*
 * Refreshes the hero-select screen for the hero index held in the static hero field, setting its
 * picture, stats and lock state whenever the panel is enabled or toggleHero is called after the
 * index changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HeroTrigger : MonoBehaviour {

    public List<Sprite> heroImages;
    public List<Sprite> numbers;
	public List<Sprite> toUnlock;

    public Image locked, heroImg, stats, speed, movement, select;

    /// <summary>
    /// Shared across screens and used directly as an index into heroImages and toUnlock.
    /// </summary>
    public static int hero = 0;

	
    void OnEnable() {
        toggleHero();
    }

    public void toggleHero() {
        heroImg.sprite = heroImages[hero];
		stats.sprite = toUnlock[hero];

		if (hero == 0) {
            locked.enabled = false;
            speed.enabled = true;
            movement.enabled = true;
			select.color = new Color32(255, 255, 255, 255);
            speed.sprite = numbers[6];
            movement.sprite = numbers[7];
        }
        else if (hero == 1) {
            // Hero 1 counts as owned once PlayerPrefs hero1 is above 0; until then its stats are
            // hidden and the select button is drawn at about half opacity.
            if (PlayerPrefs.GetInt("hero1") <= 0) {
                locked.enabled = true;
                speed.enabled = false;
                movement.enabled = false;
				select.color = new Color32(255, 255, 255, 125);
            }
            else {
                locked.enabled = false;
                speed.enabled = true;
                movement.enabled = true;
                speed.sprite = numbers[6];
                movement.sprite = numbers[7];

			    select.color = new Color32(255, 255, 255, 255);
				stats.sprite = toUnlock[0];
            }
        }

        // In voice mode an owned hero shows toUnlock[7], and hero 0 also hides its speed and
        // movement numbers.
        if (ModeSelect.mode == 1) {
            if (PlayerPrefs.GetInt("hero" + hero) > 0 || hero == 0) {
                if (hero == 0) {
                    speed.enabled = false;
                    movement.enabled = false;
                }
                stats.sprite = toUnlock[7];
            }
        }
    }
}
