using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class LocalizationManager : MonoBehaviour {
    public string Language;

    private static bool spawned = false;

	void Awake ()
	{
		Language = PlayerPrefs.GetString("Language");
        // An unset language is saved as ENG.
        if (Language == string.Empty) {
            PlayerPrefs.SetString("Language","ENG");
            Language = PlayerPrefs.GetString("Language");
        }
		// The static flag keeps a single instance across scene loads, and later copies destroy
		// themselves. The surviving copy read Language only in its first Awake.
		if (!spawned) {
			spawned = true;
			DontDestroyOnLoad( this.gameObject );		
		} else {
			DestroyImmediate( this.gameObject );
		}
	}
}
