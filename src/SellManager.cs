/*
 * Buys and runs an automatic truck manager. Buymanager spends money once and saves the active
 * flag, Start restores that flag, and while it is set RefreshManager, called every frame, keeps
 * asking the truck to start a sale and keeps the purchased look on the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellManager : MonoBehaviour {
	private bool managerActive;
	public TruckActivation truck;
	public float managerCost;
	public Money money;

	public string ES2_ManagerActive;

	public Sprite image2;

	public GameObject sellButton;

	// Use this for initialization
	void Start () {
				if(ES2.Exists(ES2_ManagerActive)){
						managerActive = ES2.Load<bool>(ES2_ManagerActive);				
			
				}

	}
	
	// Update is called once per frame
	void Update () {
				RefreshManager();
	
	}

	/// <summary>
	/// Does nothing unless the manager is unbought and the balance covers the cost; the balance is
	/// saved under a fixed key before the flag.
	/// </summary>
	public void Buymanager(){		
		if(  managerActive == false && money.money >= managerCost){
			money.money -= managerCost;
			ES2.Save( money.money, "mxzmain");
			managerActive = true;
			ES2.Save( managerActive, ES2_ManagerActive);
			gameObject.GetComponent<Image> ().sprite = image2;
		}
		
	}

	public void RefreshManager(){
		if (managerActive == true) {

						// SellProduct starts nothing unless the truck is idle with enough stock,
						// so calling it every frame simply restarts deliveries as soon as
						// possible.
						truck.SellProduct ();
						gameObject.GetComponent<Image> ().sprite = image2;
			sellButton.GetComponent<Animator>().SetBool("lightActiveGreen", true);
				}
	}
}
