/*
 * A purchasable upgrade that raises a SellQuantity's sell bonus fraction. Start takes
 * basePriceUpgrade as the price, then uses the saved price and purchase count instead wherever
 * their keys exist. Each frame, Update picks the sprite by whether money covers the price and
 * writes the count and price. When money suffices, BuyUpgradeScript subtracts the price,
 * multiplies it by 1.15, adds 0.001 to the bonus and saves all four values.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributesSellPriceIncreaseX10 : MonoBehaviour
{
    public SellQuantity sellPriceDiscountScript;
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

        // Prices up to a million show in whole dollars, larger ones in millions: 2500000 gives
        // "$2.500M".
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

            // The mouse base of 30 becomes 34.5, then 39.675.
            newBasePrice = newBasePrice * 1.15f;
            ES2.Save(newBasePrice, newBasePriceES2);

            // A bonus of 0.01 becomes 0.011, shown as 1.10%.
            sellPriceDiscountScript.unitSellPriceIncreasePercentaje = sellPriceDiscountScript.unitSellPriceIncreasePercentaje + 0.001f;
            ES2.Save(sellPriceDiscountScript.unitSellPriceIncreasePercentaje, sellPriceDiscountScript.unitSellPriceIncreasePercentaje_ES2);


            status++;
            ES2.Save(status, statusES2);
        }
    }
}
