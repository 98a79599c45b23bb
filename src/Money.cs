/*
 * Holds the player's balance, loads it on start and shows it in a child Text. Amounts up to one
 * million are shown whole, and larger ones as millions with three decimals.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

    public float money ;
    public string moneyEs2;

    Text childtext;

    // Use this for initialization
    void Start () {

        childtext = this.gameObject.GetComponentInChildren<Text>();

        if (ES2.Exists(moneyEs2))
        {
            money = ES2.Load<float>(moneyEs2);
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (money <= 1000000)
        {
            childtext.text = "$" + money.ToString("00");
        }
        if (money > 1000000)
        {
            // For example, 2500000 is shown as "$2.500M".
            childtext.text = "$" + (money / 1000000).ToString("0.000") + "M";
        }
    }
}
