/*
 * Shows lifetime totals on text labels. Start restores saved profit and achievement counts, and
 * Update rewrites every label each frame from those fields and from each product's running sold
 * count. The truck code raises moneyEarned and saves it, so this class only reads and formats.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour {
	public float moneyEarned;
	public string moneyEarnedES2;
	public Text moneyEarnedText;
	public int achievementsEarned;
	public string achievementsEarnedES2;
	public Text achievementsText;
	public Text achievementsStatusText;


	public ProductAmountForStats mouse;
	public ProductAmountForStats ram;
	public ProductAmountForStats Speakers;
	public ProductAmountForStats powerSupply;
	public ProductAmountForStats hardDrive;
	public ProductAmountForStats screen;
	public ProductAmountForStats cpu;
	public ProductAmountForStats tablet;
	public ProductAmountForStats cellPhone;
	public ProductAmountForStats pc;


	public Text plugText;
	public Text ramText;
	public Text speakersText;
	public Text powerSupplyText;
	public Text hardDriveText;
	public Text screenText;
	public Text cpuText;
	public Text tabletText;
	public Text cellPhoneText;
	public Text pcText;

	//Huge Stats
	public Text RichnesLevel;
	public Text statsRichnesLevel;

	// Use this for initialization
	void Start () {


		// Missing keys leave the inspector values in place, for example zero on a new game.
		if(ES2.Exists(moneyEarnedES2)){
			moneyEarned = ES2.Load<float>(moneyEarnedES2);
		}
		if(ES2.Exists(achievementsEarnedES2)){
			achievementsEarned = ES2.Load<int>(achievementsEarnedES2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The "00" format pads to at least two digits, so 7 sold shows as "07" and 120 stays
		// "120".
		plugText.text = "Mouse Sold: " + mouse.totalProduct.ToString("00");
		ramText.text = "Ram Sold: " + ram.totalProduct.ToString("00");
		speakersText.text = "Speakers Sold: " + Speakers.totalProduct.ToString("00");
		powerSupplyText.text = "Power Supply Sold: " + powerSupply.totalProduct.ToString("00");
		hardDriveText.text = "Hard Drives Sold: " + hardDrive.totalProduct.ToString("00");
		screenText.text = "Monitor Sold: " + screen.totalProduct.ToString("00");
		cpuText.text = "Cpu Sold: " + cpu.totalProduct.ToString("00");
		tabletText.text = "Tablet Sold: " + tablet.totalProduct.ToString("00");
		cellPhoneText.text = "CellPhone Sold: " + cellPhone.totalProduct.ToString("00");
		pcText.text = "Pc Sold: " + pc.totalProduct.ToString("00");

		// Copies the text of another label with a prefix, so it lags that label by at most one
		// frame depending on update order.
		statsRichnesLevel.text = "Tycoon " + RichnesLevel.text ;

		// Up to one million the profit is a whole number; above it, it is shown in millions with
		// three decimals, so 2,500,000 becomes "2.500M".
		if(moneyEarned <= 1000000){
		moneyEarnedText.text = "Profit $" + moneyEarned.ToString("0");
		}
		if(moneyEarned > 1000000){
			moneyEarnedText.text = "Profit $" + (moneyEarned/1000000).ToString("0.000")+ "M";
		}


		achievementsStatusText.text = "Achievements: " + achievementsEarned.ToString("0");
		// The total of 146 is fixed in this label, not counted from any list.
		achievementsText.text = "Achievements " + achievementsEarned.ToString("0")+ "/" + 146;
	}
}
