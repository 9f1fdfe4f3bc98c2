/*
 * Steps the hero index left or right with wraparound and then lets HeroTrigger show the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHeroSelect : MonoBehaviour
{

    public HeroTrigger heroTrigger;

    public void toggleHeroSprite(int side)
    {
        // A side of 0 steps back and any other value steps forward; with 7 images, going back from
        // 0 gives 6 and going forward from 6 gives 0.
        if (side == 0)
        {
            HeroTrigger.hero--;
            if(HeroTrigger.hero < 0)
            {
                HeroTrigger.hero = heroTrigger.heroImages.Count - 1;
            }
        }
        else
        {
            HeroTrigger.hero++;
            if(HeroTrigger.hero > (heroTrigger.heroImages.Count - 1))
            {
                HeroTrigger.hero = 0;
            }
        }
        heroTrigger.toggleHero();
    }
}
