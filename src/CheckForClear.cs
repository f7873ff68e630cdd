/*
 * On the first run, when HasPlayed reads as the default 0, this wipes saved data, sets each
 * ability type's active id to 10 and marks the game as played.
 */
using UnityEngine;

public class CheckForClear : MonoBehaviour
{
    
    void Awake()
    {
        int HasPlayed = PlayerPrefs.GetInt("HasPlayed");
        if (HasPlayed == 0)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Active0", 10);
            PlayerPrefs.SetInt("Active1", 10);
            PlayerPrefs.SetInt("Active2", 10);
            PlayerPrefs.SetInt("HasPlayed", 1);
        }
    }
}
