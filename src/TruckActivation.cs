/*
 * Runs one delivery truck for a product. SellProduct takes a load from storage and starts the Sell
 * coroutine, which fills the slider with frame time; when it is full, Update pays out, records
 * stats, clears the saved load and goes idle. While idle, Update sizes the next load from truck
 * capacity and sets the button lights.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TruckActivation : MonoBehaviour {
	public Storage storageToReduce;
	public Money increaseMoney;
	public SellQuantity SellScript;
	public Stats statsScript;
	public ProductAmountForStats ownProductAmountScript;
	public Slider ownSlider;



	private bool isRunning;
	public Text productsToSellText;
	public Text DeliveryPriceText;
	public int storageToMoveInt;
	public GameObject buttonProduceLight;

	// Use this for initialization
	void Start () {
		// Resumes a load saved as on the truck. StartCoroutine runs Sell up to its first yield at
		// once, setting isRunning before the next Update, so the restored count is not replaced by
		// the capacity-based one.
		if(ES2.Exists(storageToReduce.ProductAmountES2 + "OnTruck") && ES2.Load<int>(storageToReduce.ProductAmountES2 + "OnTruck") > 0){
			storageToMoveInt = ES2.Load<int>(storageToReduce.ProductAmountES2 + "OnTruck");
			ownSlider.maxValue = SellScript.unitTimeToSellSeconds;
			StartCoroutine("Sell");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(ownSlider.value >= ownSlider.maxValue ){
			StopCoroutine("Sell");
			ownSlider.value = 0;
			// Payout is price times units plus a bonus for every full ten units. The division is
			// integer: with 25 units, price 5 and rate 0.1, 25/10 is 2, so 5*25 + (2*0.1)*5*25 =
			// 125 + 25 = 150.
			increaseMoney.money += SellScript.unitSellPrice  * storageToMoveInt + ((storageToMoveInt/10) * SellScript.unitSellPriceIncreasePercentaje) * SellScript.unitSellPrice * storageToMoveInt ;
			ES2.Save(increaseMoney.money, increaseMoney.moneyEs2);

			statsScript.moneyEarned += SellScript.unitSellPrice * storageToMoveInt + ((storageToMoveInt/10) * SellScript.unitSellPriceIncreasePercentaje) * SellScript.unitSellPrice * storageToMoveInt ;
			ES2.Save(statsScript.moneyEarned, statsScript.moneyEarnedES2);

			ownSlider.maxValue = SellScript.unitTimeToSellSeconds;			
			ownProductAmountScript.totalProduct += storageToMoveInt;
			ES2.Save(ownProductAmountScript.totalProduct, ownProductAmountScript.totalProductES2);
			// Zeroing the saved load stops Start from resuming a finished delivery on the next
			// launch.
			ES2.Save(0, storageToReduce.ProductAmountES2 + "OnTruck");
			isRunning = false;

			DeliveryPriceText.text = "$0";
		} 


		// Green means idle and stocked, both lights off means idle without a full load, and the
		// green light alone means a delivery is running.
		if(isRunning == false && storageToMoveInt <= storageToReduce.ProductAmount ){
			buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", true);
			buttonProduceLight.GetComponent<Animator>().SetBool("lightActiveGreen", false);
		}
		if(isRunning == false && storageToMoveInt > storageToReduce.ProductAmount ){
			buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", false);
			buttonProduceLight.GetComponent<Animator>().SetBool("lightActiveGreen", false);
		}
		if(isRunning == true ){
			buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", false);
			buttonProduceLight.GetComponent<Animator>().SetBool("lightActiveGreen", true);
		}

		if(isRunning == false){
			// Truncates to whole units: 100 Kg capacity with 3 Kg units gives 33.
			storageToMoveInt = (int)(storageToReduce.truckcapacityKG/storageToReduce.ProductAmountWeightKg);
		}
	}

	public IEnumerator Sell () {
		// Adds each frame's elapsed time, so maxValue is the delivery length in seconds. Update
		// stops the coroutine and resets the slider once it is full.
		while (ownSlider.value < ownSlider.maxValue ) {
			isRunning = true;
			ownSlider.value += Time.deltaTime;
			yield return null;
		}
	}

	public void SellProduct(){
		// A load always ships full: if stock is below the truck's unit count, nothing happens.
		if(isRunning == false && storageToMoveInt <= storageToReduce.ProductAmount){
			productsToSellText.text = storageToMoveInt.ToString();
			storageToReduce.ProductAmount -= storageToMoveInt ;
			ES2.Save(storageToReduce.ProductAmount, storageToReduce.ProductAmountES2);
			// Saving stock and on-truck count together lets a reload resume the delivery without
			// losing units.
			ES2.Save(storageToMoveInt, storageToReduce.ProductAmountES2 + "OnTruck");
			ownSlider.maxValue = SellScript.unitTimeToSellSeconds  ;
			DeliveryPriceText.text = "$" + (SellScript.unitSellPrice  * storageToMoveInt + ((storageToMoveInt/10) * SellScript.unitSellPriceIncreasePercentaje) * SellScript.unitSellPrice * storageToMoveInt ).ToString("00");
			StartCoroutine("Sell");
		}
	}
	


}
