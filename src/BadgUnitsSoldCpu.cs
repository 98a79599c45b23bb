/*
 * Awards a one-time badge once the cpu product's sold count reaches badgeAmount. Start restores
 * the saved unlock state and shows the needed amount on the badge's label. Update watches the
 * count, and at unlock it raises the shared achievement count, saves it and the badge state, plays
 * an animation and swaps the badge and product sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgUnitsSoldCpu : MonoBehaviour
{

    public Stats statsScript;
    public GameObject badgeActivationAnimation;
    public GameObject badgeActivationAnimationPlace;

    int statusBadge = 0;
    public string statusBadgeES2;
    public int badgeAmount;

    public Sprite ownSpriteReplace;
    public Sprite productSpriteReplace;

    void Start()
    {
        if (ES2.Exists(statusBadgeES2))
        {
            statusBadge = ES2.Load<int>(statusBadgeES2);
        }

        // A badge unlocked in an earlier session gets its unlocked sprites back here with no
        // animation and no new achievement.
        if (statusBadge == 1)
        {
            this.gameObject.GetComponent<Image>().sprite = ownSpriteReplace;
            // This needs a child named "Image", or Find returns null.
            this.gameObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = productSpriteReplace;
        }

        this.gameObject.GetComponentInChildren<Text>().text = badgeAmount.ToString("0");

    }


    void Update()
    {

        // The statusBadge check makes the award fire once, and saving it keeps a reload from
        // awarding it again.
        if (statsScript.cpu.totalProduct >= badgeAmount && statusBadge == 0)
        {
            statusBadge = 1;

            statsScript.achievementsEarned += 1;

            ES2.Save(statsScript.achievementsEarned, statsScript.achievementsEarnedES2);

            ES2.Save(statusBadge, statusBadgeES2);

            GameObject badgeAnimationREF = Instantiate(badgeActivationAnimation, badgeActivationAnimationPlace.transform.position, Quaternion.identity) as GameObject;
            // Setting parent keeps the spawned animation at the world position where it was
            // created.
            badgeAnimationREF.transform.parent = badgeActivationAnimationPlace.transform;

            this.gameObject.GetComponent<Image>().sprite = ownSpriteReplace;
            this.gameObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = productSpriteReplace;
        }

    }



}
