using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the manager's price to this object's text each frame. Up to one million it shows whole
/// dollars; above it, millions with two decimals, so 1,500,000 shows "1.50M".
/// </summary>
public class TruckManagerInfoText : MonoBehaviour {
	public SellManager sellManagerScript;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		if(sellManagerScript.managerCost <= 1000000){
		gameObject.GetComponent<Text>().text = "Truck Manager: $" + sellManagerScript.managerCost.ToString("0");
		}
		if(sellManagerScript.managerCost > 1000000){
			gameObject.GetComponent<Text>().text = "Truck Manager: " + (sellManagerScript.managerCost/1000000).ToString("0.00") + "M";
		}
	}
}
