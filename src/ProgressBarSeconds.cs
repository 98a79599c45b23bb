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
		float s = ownSlider.maxValue - ownSlider.value;
		ownText.text = s.ToString("0.0")+ "s";
		
	}





}
