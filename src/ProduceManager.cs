/*
 * Sells an automatic producer for a fixed managerCost and, once it is bought, starts production
 * every frame. Buymanager deducts the cost and saves both the money and the active flag through
 * ES2, and Start restores that flag. Update calls RefreshManager, which asks ProduceQuantity to
 * begin a cycle, swaps this object's sprite and keeps the produce button green.
 */
using EasyMobile;
using UnityEngine.UI;
using UnityEngine;
using ES2Types;

public class ProduceManager : MonoBehaviour {

    public ProduceQuantity produceScript;

    public bool managerActive = false;

    public float managerCost;

    public Money money;

    public string ES2_ManagerActive;

    float storeFilledKg;
    float storeCapacityKg;
    public Storage quantity;

    public AmountToProduce amountToProduce;

    public Sprite image2;

    public GameObject produceButton;

    void Start ()
    {
        if (ES2.Exists(ES2_ManagerActive))
        {
            managerActive = ES2.Load<bool>(ES2_ManagerActive);
        }
    }
	
	void Update ()
    {
        RefreshManager();
    }

    public void Buymanager()
    {
        if(managerActive == false && money.money >= managerCost)
        {
            money.money = money.money - managerCost;
            ES2.Save(money.money, money.moneyEs2);
            managerActive = true;
            ES2.Save(managerActive, ES2_ManagerActive);
        }
    }

    public void RefreshManager()
    {
        if(managerActive == true)
        {
            // This runs every frame, but BuyProduct only starts a cycle when none is running, so
            // the repeated calls do nothing mid-cycle.
            produceScript.BuyProduct();
            this.gameObject.GetComponent<Image>().sprite = image2;
            produceButton.GetComponent<Animator>().SetBool("lightActiveGreen", true);
        }
    }
}
