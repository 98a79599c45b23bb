/*
 * Shows the sell bonus fraction as a percentage, so 0.011 gives "1.10%".
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributesText_SellPriceX10 : MonoBehaviour
{
    public SellQuantity sellPriceScript;

    void Update()
    {
        GetComponent<Text>().text = (sellPriceScript.unitSellPriceIncreasePercentaje * 100).ToString("0.00") + "%";

    }
}
