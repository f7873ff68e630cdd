/*
 * Runs one menu action picked by type: load the scene at build index argument1, quit, set
 * argument4 active to argument3, reset saved progress or toggle the saved language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ButtonSystem : MonoBehaviour
{
    public int type;
    public int argument1;
    public string argument2;
    public bool argument3;
    public GameObject argument4;
    public string argument5;

    public void Click() {
        switch (type) {
            case 0:
                SceneManager.LoadScene(argument1);
                break;
            
            case 1:
                Application.Quit();
                break;

            case 2:
                argument4.gameObject.SetActive(argument3);
                break;
            
            case 3:
                // Wipes all saved data, then sets each ability type's active id to 10, the value
                // that SetNull also writes when no ability is active.
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetInt("Active0", 10);
                PlayerPrefs.SetInt("Active1", 10);
                PlayerPrefs.SetInt("Active2", 10);
                break;

            case 4:
                // Toggles the saved language; any value other than ENG becomes ENG. The
                // LocalizationManager takes it on the next scene load.
                if (PlayerPrefs.GetString("Language") == "ENG" ) {
                    PlayerPrefs.SetString("Language", "RU");
                }
                else
                {
                    PlayerPrefs.SetString("Language", "ENG");
                }
                break;
        }
    }
}
