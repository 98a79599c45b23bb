using UnityEngine;
using UnityEngine.UI;

public class ProgressBarSeconds : MonoBehaviour {
	private Text ownText;
	public Slider ownSlider;
	
	// Use this for initialization
	void Start () {
		ownText = gameObject.GetComponent<Text>();
		
	}
	
	// Update is called once per frame
	void Update () {
		ownText.text = (ownSlider.maxValue - ownSlider.value).ToString("0.0")+ "s";
		
	}





}
