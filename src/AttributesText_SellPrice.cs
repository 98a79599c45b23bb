/*
 * Writes the SellQuantity's unit price every frame, so 2 shows as "$2.0".
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributesText_SellPrice : MonoBehaviour
{
    public SellQuantity sellPriceScript;

    void Update()
    {
        GetComponent<Text>().text = "$" + sellPriceScript.unitSellPrice.ToString("0.0");

    }
}
