using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class LocalizationManager : MonoBehaviour {
    public string Language;

    private static bool spawned = false;
    private static LocalizationManager live;

	void Awake ()
	{
		Language = PlayerPrefs.GetString("Language");
        // An unset language is saved as ENG.
        if (Language == string.Empty) {
            PlayerPrefs.SetString("Language","ENG");
            Language = PlayerPrefs.GetString("Language");
        }
		// The static flag keeps a single instance across scene loads, and later copies destroy
		// themselves after handing it the language they read, so a saved change shows on the
		// next load.
		if (!spawned) {
			spawned = true;
			live = this;
			DontDestroyOnLoad( this.gameObject );		
		} else {
			live.Language = Language;
			DestroyImmediate( this.gameObject );
		}
	}
}
