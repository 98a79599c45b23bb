/*
 * A purchasable upgrade that adds 2% to a Storage's truck capacity per purchase, with a price that
 * grows by 20% each time instead of 15%. Start takes basePriceUpgrade and then prefers the saved
 * price and count. Update shows the affordability sprite, count and price every frame.
 * BuyUpgradeScript acts only when money covers the price, then saves money, price, truck capacity
 * and count.
 */
using EasyMobile;
using UnityEngine.UI;
using UnityEngine;
using ES2Types;

public class AttributesTruckCapacity : MonoBehaviour
{
    public Storage truckScript;
    public Money moneyScript;
    public float basePriceUpgrade;
    public float newBasePrice;
    public Text priceText;
    public string newBasePriceES2;
    public string statusES2;
    int status;
    public Text statusText;
    public Sprite spriteColor;
    public Sprite spriteBlack;


    void Start()
    {
        newBasePrice = basePriceUpgrade;

        if (ES2.Exists(statusES2))
        {
            status = ES2.Load<int>(statusES2);
        }

        if (ES2.Exists(newBasePriceES2))
        {
            newBasePrice = ES2.Load<float>(newBasePriceES2);
        }
    }

    void Update()
    {
        if (moneyScript.money >= newBasePrice)
        {
            gameObject.GetComponent<Image>().sprite = spriteBlack;
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = spriteColor;
        }

        statusText.text = status.ToString("0");

        if (newBasePrice <= 1000000)
        {
            priceText.text = "$" + newBasePrice.ToString("0");
        }

        if (newBasePrice > 1000000)
        {
            priceText.text = "$" + (newBasePrice / 1000000).ToString("0.000") + "M";
        }
    }
    public void BuyUpgradeScript()
    {
        if (moneyScript.money >= newBasePrice)
        {
            moneyScript.money = moneyScript.money - newBasePrice;
            ES2.Save(moneyScript.money, moneyScript.moneyEs2);

            // The mouse base of 20 becomes 24, then 28.8.
            newBasePrice = newBasePrice * 1.2f;
            ES2.Save(newBasePrice, newBasePriceES2);

            // Adds 2% of the current capacity, computed as capacity * 2 / 100: 100 kg becomes 102
            // kg.
            truckScript.truckcapacityKG = truckScript.truckcapacityKG + ((truckScript.truckcapacityKG * 2) / 100);
            ES2.Save(truckScript.truckcapacityKG, truckScript.truckcapacityKG_ES2);


            status++;
            ES2.Save(status, statusES2);
        }
    }
}
