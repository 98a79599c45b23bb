using EasyMobile;
using UnityEngine.UI;
using UnityEngine;
using ES2Types;

public class AttributeText_TruckCapacity : MonoBehaviour
{
    public Storage truckCapacityScript;

    public GameObject warningSign;

    void Update()
    {
        GetComponent<Text>().text = truckCapacityScript.truckcapacityKG.ToString("0.00") + "Kg";

        if (truckCapacityScript.storageCapacityKg <= truckCapacityScript.truckcapacityKG)
        {
            warningSign.SetActive(true);
        }

        else
        {
            warningSign.SetActive(false);
        }
    }
}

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

            newBasePrice = newBasePrice * 1.15f;
            ES2.Save(newBasePrice, newBasePriceES2);

            sellPriceDiscountScript.unitSellPriceIncreasePercentaje = sellPriceDiscountScript.unitSellPriceIncreasePercentaje + 0.001f;
            ES2.Save(sellPriceDiscountScript.unitSellPriceIncreasePercentaje, sellPriceDiscountScript.unitSellPriceIncreasePercentaje_ES2);


            status++;
            ES2.Save(status, statusES2);
        }
    }
}

public class AttributesSellPriceUpgrade : MonoBehaviour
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

            newBasePrice = newBasePrice * 1.15f;
            ES2.Save(newBasePrice, newBasePriceES2);

            sellPriceDiscountScript.unitSellPrice = sellPriceDiscountScript.unitSellPrice + ((sellPriceDiscountScript.unitSellPrice * 2) / 100);
            ES2.Save(sellPriceDiscountScript.unitSellPrice, sellPriceDiscountScript.unitSellPrice_Es2);


            status++;
            ES2.Save(status, statusES2);
        }
    }
}

public class AttributesStorageCapacityIncrease : MonoBehaviour
{
    public Storage StorageScript;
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

            newBasePrice = newBasePrice * 1.15f;
            ES2.Save(newBasePrice, newBasePriceES2);

            StorageScript.storageCapacityKg = StorageScript.storageCapacityKg + (StorageScript.storageCapacityKg * 5 / 100);
            ES2.Save(StorageScript.storageCapacityKg, StorageScript.storageCapacityKg_ES2);


            status++;
            ES2.Save(status, statusES2);
        }
    }
}

public class AttributesText_ProductWeightKG : MonoBehaviour
{
    public Storage ProductWeightScript;

    void Update()
    {
        GetComponent<Text>().text = ProductWeightScript.ProductAmountWeightKg.ToString("0.00") + "Kg";

    }
}

public class AttributesText_SellPrice : MonoBehaviour
{
    public SellQuantity sellPriceScript;

    void Update()
    {
        GetComponent<Text>().text = "$" + sellPriceScript.unitSellPrice.ToString("0.0");

    }
}

public class AttributesText_SellPriceX10 : MonoBehaviour
{
    public SellQuantity sellPriceScript;

    void Update()
    {
        GetComponent<Text>().text = (sellPriceScript.unitSellPriceIncreasePercentaje * 100).ToString("0.00") + "%";

    }
}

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

            newBasePrice = newBasePrice * 1.2f;
            ES2.Save(newBasePrice, newBasePriceES2);

            truckScript.truckcapacityKG = truckScript.truckcapacityKG + ((truckScript.truckcapacityKG * 2) / 100);
            ES2.Save(truckScript.truckcapacityKG, truckScript.truckcapacityKG_ES2);


            status++;
            ES2.Save(status, statusES2);
        }
    }
}
