/*
 * Steps the game mode with wraparound over the mode sprites, then refreshes the mode display and
 * then the hero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonModeSelect : MonoBehaviour
{
    public ModeSelect modeSelect;
    public HeroTrigger heroTrigger;

    public void toggleModeSprite(int side)
    {
        // A side of 0 steps back and any other value steps forward; with 4 sprites, going back
        // from 0 gives 3 and going forward from 3 gives 0.
        if (side == 0)
        {
            ModeSelect.mode--;
            if (ModeSelect.mode < 0)
            {
                ModeSelect.mode = modeSelect.modeSprites.Count - 1;
            }
        }
        else
        {
            ModeSelect.mode++;
            if (ModeSelect.mode > (modeSelect.modeSprites.Count - 1))
            {
                ModeSelect.mode = 0;
            }
        }
        modeSelect.UpdateMode();
        heroTrigger.toggleHero();
    }
}
