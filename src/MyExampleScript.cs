/*
 * Holds a sample int array and string as inspector-editable fields.
 */
using UnityEngine;

public class MyExampleScript : MonoBehaviour
{

    // Create an array of int variables
    public int[] intArray = {1, 2, 3, 4, 5};

    // Create a string variable
    public string myString = "myString";


}
