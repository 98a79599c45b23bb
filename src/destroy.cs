using UnityEngine;

public class destroy : MonoBehaviour {
	public float destroyTime;
	
	// Use this for initialization
	void Start () {
		Destroy (gameObject, destroyTime);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
