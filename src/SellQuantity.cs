/*
 * Holds the price, bonus rate and delivery time that the truck uses for each sale. Saved price and
 * rate replace the inspector values at start, while the sell time is never loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellQuantity : MonoBehaviour {
	public Money increaseMoney;
	public float unitSellPrice;
	public string unitSellPrice_Es2;
	public float unitSellPriceIncreasePercentaje;
	public string unitSellPriceIncreasePercentaje_ES2;
	public float unitTimeToSellSeconds;

	// Use this for initialization
	void Start () {
		// Each saved value is loaded only when its key exists, so the inspector value stays as the
		// default.
		if (ES2.Exists (unitSellPriceIncreasePercentaje_ES2)) {
			unitSellPriceIncreasePercentaje = ES2.Load<float>(unitSellPriceIncreasePercentaje_ES2);
		}
		if (ES2.Exists (unitSellPrice_Es2)) {
			unitSellPrice = ES2.Load<float>(unitSellPrice_Es2);
		}

	}
	
	// Update is called once per frame
	void Update () {

	}
}
