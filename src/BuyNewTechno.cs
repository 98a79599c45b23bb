/*
 * Runs a one-time technology purchase that is saved across sessions. BuyTechnology spends the cost
 * from the shared Money balance and stores activation as 1, and Update then turns on the two
 * unlock objects and removes this buyer. Start reloads the saved flag, so a purchase from a past
 * session is applied again on the first frame.
 */
using UnityEngine;

public class BuyNewTechno : MonoBehaviour {

    public float cost;
    public Money money;
    public int activation;
    public string activationES2;
    public GameObject hardToActivate;
    public GameObject hardToActivateUpgrades;


	void Start () {
        if (ES2.Exists(activationES2))
        {
            activation = ES2.Load<int>(activationES2);
        }
    }
	

	void Update () {
		
        if (activation == 1)
        {
            hardToActivate.SetActive(true);
            hardToActivateUpgrades.SetActive(true);
            // Destroying the buyer makes the unlock happen once, and the buy button then goes
            // away.
            Destroy(gameObject);
        }

	}

    public void BuyTechnology()
    {
        if (money.money >= cost)
        {
            // For example, a balance of 500 and a cost of 300 leaves 200, which is saved at once.
            money.money -= cost;
            ES2.Save(money.money, money.moneyEs2);
            activation = 1;
            ES2.Save(activation, activationES2);
        }
    }
}
