/*
 * Shows one quest and pays out its reward. A defaulted quest is a one-off that is removed once its
 * Quest+id key is saved; any other quest takes its target from a Repeatable on the same object.
 * Update shows the reward and hides completionText once the quest is complete, and click pays
 * coins and, for type 0, ends the quest.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest : MonoBehaviour
{
    public Text questText, rewardText;
    public Image icon;
    public GameObject completionText;
    public bool complete;
    public int reward;
    public bool defaulted;
    public int type;
    public int id;
    public Repeatable qt; 
    public LocalizationManager LM ;
	public string lang;

    public void Awake() {
        if (defaulted)
        {
            // A finished one-off quest is destroyed on load, so it is not offered again.
            if (PlayerPrefs.GetInt("Quest"+id) == 1)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            qt = gameObject.GetComponent<Repeatable>();
            updDesc();
        }



    }

    public void Update () {
        if (complete) {
            completionText.SetActive(false);
        }
        rewardText.text = string.Empty + reward;
    }

    public void click() {
        // Type 0 pays once and removes the quest; type 1 adds the reward on each click while
        // complete and keeps the quest.
        if (complete) {
            switch (type)
            {
                case 0:
                    PlayerPrefs.SetFloat("Coins", PlayerPrefs.GetFloat("Coins") + reward);
                    if (defaulted) {
                        PlayerPrefs.SetInt("Quest"+id, 1);
                        if (id == 3)
                        {
                            gameObject.GetComponent<Quest3>().visit();
                        }
                    } else {
                        // Clearing the saved target and the running flag stops QuestManager from
                        // spawning this quest again and makes Repeatable.init pick a fresh target
                        // next time.
                        PlayerPrefs.SetInt("RQuest"+qt.subtype, 0);
                        PlayerPrefs.SetInt("RQ"+qt.subtype, 0);
                    }
                    Destroy(gameObject);
                    break;
                case 1:
                    PlayerPrefs.SetFloat("Coins", PlayerPrefs.GetFloat("Coins") + reward);
                    break;
            }
        }
    }

    /// <summary>
    /// When QuestManager spawns a quest, Awake calls this before Repeatable.init sets the target,
    /// and init calls it again with the real value.
    /// </summary>
    public void updDesc() {

        
			LM =  GameObject.Find( "LocalizationManager" ).GetComponent< LocalizationManager >();
			lang = LM.Language;
        
        switch (qt.subtype)
        {
            case 0:
            if ( lang == "ENG")
            {
                questText.text = "Get a highscore of " + qt.argument + " points";
            } else if (lang == "RU")
            {
                questText.text = "Поставь рекорд в " + qt.argument + " очков";
            }
            break;
            case 1:
            if ( lang == "ENG" )
            {
                questText.text = "Play a game with " + qt.argument + " clicks";
            } else if (lang == "RU")
            {
                questText.text = "Сыграй в игру с " + qt.argument + "  или более кликов";
            }
            break;

        }

    }
}
