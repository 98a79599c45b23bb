/*
 * Awards a one-time badge when the player's level reaches badgeAmount. It works like the sales
 * badge: Start restores the saved state and labels the badge "Level N", and Update grants the
 * badge once, raising and saving the achievement count, saving its own state, playing an animation
 * and swapping in the unlocked sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class BadgeLevelUp : MonoBehaviour
{

    public Level leveScript;

    public Stats statsScript;
    public GameObject badgeActivationAnimation;
    public GameObject badgeActivationAnimationPlace;

    int statusBadge = 0;
    public string statusBadgeES2;
    public int badgeAmount;
    public Text badgeAmountText;


    public Image ownSprite;
    public Sprite ownSpriteReplace;


    void Start()
    {
        if (ES2.Exists(statusBadgeES2))
        {
            statusBadge = ES2.Load<int>(statusBadgeES2);
        }

        if (statusBadge == 1)
        {
            ownSprite.sprite = ownSpriteReplace;

        }

        badgeAmountText.text = "Level " +  badgeAmount.ToString("0");

    }


    void Update()
    {

        // Using >= lets a badge whose level was skipped past, or already reached before the badge
        // existed, still unlock.
        if (leveScript.actualLevel >= badgeAmount && statusBadge == 0)
        {
            statusBadge = 1;

            statsScript.achievementsEarned += 1;

            ES2.Save(statsScript.achievementsEarned, statsScript.achievementsEarnedES2);

            // Saving the flag keeps the award from running again after a reload.
            ES2.Save(statusBadge, statusBadgeES2);

            GameObject badgeAnimationREF = Instantiate(badgeActivationAnimation, badgeActivationAnimationPlace.transform.position, Quaternion.identity) as GameObject;
            badgeAnimationREF.transform.parent = badgeActivationAnimationPlace.transform;

            ownSprite.sprite = ownSpriteReplace;
        }



    }
}
