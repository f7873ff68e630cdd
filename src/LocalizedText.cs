/*
 * After a 0.1 second delay, reads the language from the object named LocalizationManager and puts
 * the eng or ru string into this object's Text; any other language value leaves the text
 * unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class LocalizedText : MonoBehaviour
{
    public LocalizationManager LM ;
	public string lang;
	public string eng;
	public string ru;
	void Start ()
	{
	    Invoke("updText", 0.1f);
	}

	public void updText() {
		LM =  GameObject.Find( "LocalizationManager" ).GetComponent< LocalizationManager >();
		lang = LM.Language;

		switch ( lang )
		{
		case "ENG":
			gameObject.GetComponent< Text >().text = eng;		
			break;
		case "RU":
			gameObject.GetComponent< Text >().text = ru;
			break;						
		}
	
	    switch ( lang )
		{
		case "ENG":
			gameObject.GetComponent< Text >().text = eng;		
			break;
		case "RU":
			gameObject.GetComponent< Text >().text = ru;
			break;						
		}
	}
}
