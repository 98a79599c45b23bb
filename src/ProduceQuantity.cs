/*
 * Runs a timed production cycle shown on a slider, and adds the produced amount to storage when
 * the slider fills. BuyProduct starts the Produce coroutine only if none is running, at least one
 * unit is set and storage has room. The coroutine advances the slider by frame time. Update
 * detects completion, adds AmountToProduce.amount to Storage.ProductAmount, saves it and resets.
 * Update also lights the produce button while idle, unless the manager is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using ES2Types;

public class ProduceQuantity : MonoBehaviour {

    public AmountToProduce amountToProduce;

    public float productTimeSeconds;

    public Slider ownSlider;

    public Storage quantity;

    bool isRunning = false;

    public GameObject buttonProduceLight;

    public ProduceManager managerScript;

    // Use this for initialization
    void Start ()
    {
        ownSlider.maxValue = productTimeSeconds;
        ownSlider.value = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // With productTimeSeconds of 5, the slider fills after about 5 seconds of frames.
        // Resetting the value to 0 makes sure the amount is added only once per cycle.
        if (ownSlider.value >= ownSlider.maxValue)
        {
            StopCoroutine("Produce");
            ownSlider.value = 0;

            quantity.ProductAmount += amountToProduce.amount;
            ES2.Save(quantity.ProductAmount, quantity.ProductAmountES2);
            isRunning = false;
        }

        // The light is left alone when a manager is active, because ProduceManager drives the
        // button's green light itself.
        if(isRunning == false && amountToProduce.amount >= 1 && managerScript.managerActive == false)
        {
            buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", true);
        }

        if (isRunning == true && managerScript.managerActive == false)
        {
            buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", false);
        }
    }

    public IEnumerator Produce()
    {
        while (ownSlider.value < ownSlider.maxValue)
        {
            isRunning = true;

            ownSlider.value += Time.deltaTime;
            yield return null;
        }
    }

    public void BuyProduct()
    {
        // The room check is strict, so storage already at exactly full capacity blocks a new
        // cycle.
        if (!isRunning && amountToProduce.amount >= 1
            && quantity.storageCapacityKg > quantity.ProductAmountKg + quantity.ProductAmountWeightKg)
        {
            ownSlider.maxValue = productTimeSeconds;
            StartCoroutine("Produce");
            
        }
    }
}
