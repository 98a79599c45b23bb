/*
 * Holds a product's total sold count, which is loaded from its saved key on start.
 */
using UnityEngine;

public class ProductAmountForStats : MonoBehaviour {

    public int totalProduct;
    public string totalProductES2;

	// Use this for initialization
	void Start () {
		
        // If no save exists, the count keeps its inspector value.
        if (ES2.Exists(totalProductES2))
        {
            totalProduct = ES2.Load<int>(totalProductES2);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
