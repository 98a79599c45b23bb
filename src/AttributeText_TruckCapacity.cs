/*
 * Each frame writes the Storage's truck capacity, so 5 shows as "5.00Kg", and shows the warning
 * sign while storage capacity is at most truck capacity.
 */
using UnityEngine;
using UnityEngine.UI;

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
