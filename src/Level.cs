/*
 * Tracks the player's level from total money earned and shows progress toward the next level on a
 * slider. The goal starts at 20000 and grows by a factor of 2.15 each time it is passed, so it
 * goes 20000, 43000, 92450. Level and goal are saved after every level-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    public Stats richnesScript;
    public Slider ownSlider;
    public Text ownText;

    public int actualLevel = 0;
    public string actualLevelES2;

    public string newRichnesToLevelUpES2;
    float newRichnesToLevelUp = 20000;

    void Start()
    {
        if (ES2.Exists(actualLevelES2))
        {
            actualLevel = ES2.Load<int>(actualLevelES2);
        }
        if (ES2.Exists(newRichnesToLevelUpES2))
        {
            newRichnesToLevelUp = ES2.Load<float>(newRichnesToLevelUpES2);
        }

    }


    void Update()
    {

        ownSlider.maxValue = newRichnesToLevelUp;
        ownSlider.value = richnesScript.moneyEarned;

        ownText.text = "Lvl: " + actualLevel.ToString("0");

        // At most one level is gained per frame, so a large jump in earnings levels up again over
        // the following frames.
        if (richnesScript.moneyEarned > newRichnesToLevelUp)
        {
            newRichnesToLevelUp *= 2.15f;
            // The bar restarts from the current earnings, so it fills from this point toward the
            // new goal.
            ownSlider.minValue = richnesScript.moneyEarned;
            ES2.Save(newRichnesToLevelUp, newRichnesToLevelUpES2);
            actualLevel += 1;
            ES2.Save(actualLevel, actualLevelES2);
        }



    }



}
