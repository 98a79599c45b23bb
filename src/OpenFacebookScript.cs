/*
 * Opens a fixed social page in a new browser tab through the hosting page's JavaScript.
 */
using UnityEngine;

public class OpenFacebookScript : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {

    }


    public void OpenFacebook()
    {
        Application.ExternalEval("window.open('http://facebook.com/gartenexinteractive/','_blank')");
    }

}
