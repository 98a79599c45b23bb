/*
 * Sells extra production units at a price that rises after each purchase, and shows the amount and
 * price every frame. The amount and cost are saved and restored through ES2. IncreaseAmount spends
 * money, adds one unit and multiplies the cost by 1.15. Update also drives the produce button's
 * light. It shows a plain light when the player can afford the cost and owns fewer than two units,
 * a green light at two or more, and clears both when money falls short.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using ES2Types;

public class AmountToProduce : MonoBehaviour {

    public int amount;
    public string amountES2;
    public Text textAmount;

    public Money money;
    public float cost;
    public string costES2;
    public Text costText;

    public GameObject buttonProduceLight;


    void Start()
    {
        // Cost is loaded only when the amount key exists, so both start from Inspector values
        // until the first purchase.
        if (ES2.Exists(amountES2))
        {
            amount = ES2.Load<int>(amountES2);
            cost = ES2.Load<float>(costES2);
        }
    }
	
	void Update ()
    {
        textAmount.text = amount.ToString();

        if (cost <= 1000000)
        {
            // The "00" format pads small costs, so 7 shows as "$07". Costs above one million show
            // in millions, so 2500000 shows as "$2.500M".
            costText.text = "$" + cost.ToString("00");
        }

        if (cost > 1000000)
        {
            costText.text = "$" + (cost / 1000000).ToString("0.000") + "M";
        }


        // manage light in button produce
        if (money.money >= cost && amount < 2)
        {
            buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", true);
        }

        if (money.money < cost)
        {
            buttonProduceLight.GetComponent<Animator>().SetBool("lightActiveGreen", false);
            buttonProduceLight.GetComponent<Animator>().SetBool("lightActive", false);
        }

        if (money.money >= cost && amount >= 2)
        {
            buttonProduceLight.GetComponent<Animator>().SetBool("lightActiveGreen", true);
        }
    }

    public void IncreaseAmount()
    {
        if (money.money >= cost)
        {
            money.money = money.money - cost;
            ES2.Save(money.money, money.moneyEs2);

            amount++;
            ES2.Save(amount, amountES2);

            // The price compounds by 15%: 100 becomes 115, then 132.25.
            cost = cost * 1.15f;
            ES2.Save(cost, costES2);
        }
    }

}
