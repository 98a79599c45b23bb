/*
 * Writes the Storage's per-unit weight every frame, so 1.5 shows as "1.50Kg".
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributesText_ProductWeightKG : MonoBehaviour
{
    public Storage ProductWeightScript;

    void Update()
    {
        GetComponent<Text>().text = ProductWeightScript.ProductAmountWeightKg.ToString("0.00") + "Kg";

    }
}
