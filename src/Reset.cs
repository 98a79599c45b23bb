using UnityEngine;

public class Reset : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ResetGame()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("PlayScene");
		
	}
}
