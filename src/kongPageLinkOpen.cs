using UnityEngine;

public class kongPageLinkOpen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OpenKong(){
		Application.ExternalEval("window.open('http://www.kongregate.com/games/ExampleStudio/hardware-tycoon/','_blank')");
	}
}
