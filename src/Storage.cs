/*
 * Tracks one product's stock, its weight against storage capacity and the truck capacity that sets
 * load size. Saved stock and capacities are restored at start, and Update redraws the labels and
 * slider each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Storage : MonoBehaviour {
	public Text kg;
	public Text kgCapacity;
	public Text productAmountText;
	public Slider storageSlider;

	public float storageCapacityKg;
	public string storageCapacityKg_ES2;
	public int ProductAmount;
	public string ProductAmountES2;
	public float ProductAmountKg;
	public float ProductAmountWeightKg;
	public float truckcapacityKG;
	public string truckcapacityKG_ES2;
		
	// Use this for initialization
	void Start () { 

		if(ES2.Exists(ProductAmountES2)){
			ProductAmount = ES2.Load<int>(ProductAmountES2);
		}
		if(ES2.Exists(storageCapacityKg_ES2)){
			storageCapacityKg = ES2.Load<float>(storageCapacityKg_ES2);
		}
		if(ES2.Exists(truckcapacityKG_ES2)){
			truckcapacityKG = ES2.Load<float>(truckcapacityKG_ES2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Weight is always derived from the unit count, so changing ProductAmount is enough to
		// update every display.
		ProductAmountKg =  ProductAmount * ProductAmountWeightKg;
		kg.text = ProductAmountKg.ToString("0.00") + "Kg";
		kgCapacity.text = storageCapacityKg.ToString("0.00")+ "Kg";
		productAmountText.text = ProductAmount.ToString();
		storageSlider.value = ProductAmountKg;
		storageSlider.maxValue = storageCapacityKg;
		// Over capacity, one unit is removed per frame until the weight fits: with 10 Kg capacity,
		// 3 Kg units and 4 units (12 Kg), the next frame leaves 3 units (9 Kg). This trim is not
		// saved here.
		if(ProductAmountKg > storageCapacityKg){
		
			ProductAmount -= 1;
		
		}
	}



		
}
