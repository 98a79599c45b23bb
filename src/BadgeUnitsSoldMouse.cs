/*
 * Awards a one-time badge once the Stats mouse total reaches badgeAmount, and saves the earned
 * flag through ES2 so it survives restarts. Start restores the flag, applies the earned sprites to
 * the assigned Image fields and shows the threshold in badgeAmountText. On the first crossing,
 * Update raises the shared achievementsEarned count, saves both values, plays the activation
 * animation and swaps the sprites.
 */
using EasyMobile;
using UnityEngine.UI;
using UnityEngine;
using ES2Types;

public class BadgeUnitsSoldMouse : MonoBehaviour
{
    public Stats statsScript;
    public GameObject badgeActivationAnimation;
    public GameObject badgeActivationAnimationPlace;

    int statusBadge;
    public string statusBadgeES2;
    public int badgeAmount;
    public Text badgeAmountText;

    public Image ownSprite;
    public Image productSprite;
    public Sprite ownSpriteReplace;
    public Sprite productSpriteReplace;

    void Start()
    {
        if (ES2.Exists(statusBadgeES2))
        {
            statusBadge = ES2.Load<int>(statusBadgeES2);
        }

        if (statusBadge == 1)
        {
            ownSprite.sprite = ownSpriteReplace;
            productSprite.sprite = productSpriteReplace;
        }

        badgeAmountText.text = badgeAmount.ToString("0");
    }

    void Update()
    {

        // Checking statusBadge == 0 stops the achievement count from rising again on later frames.
        if (statsScript.mouse.totalProduct >= badgeAmount && statusBadge == 0)
        {
            statusBadge = 1;
            statsScript.achievementsEarned++;

            ES2.Save(statsScript.achievementsEarned, statsScript.achievementsEarnedES2);
            ES2.Save(statusBadge, statusBadgeES2);

            GameObject badgeAnimation = (GameObject)Instantiate(badgeActivationAnimation, badgeActivationAnimationPlace.transform.position, Quaternion.identity);
            badgeAnimation.transform.parent = badgeActivationAnimationPlace.transform;

            ownSprite.sprite = ownSpriteReplace;
            productSprite.sprite = productSpriteReplace;
        }
    }
}
