/*
 * Marks its Quest complete at once, then picks a link, quest text and icon from the
 * LocalizationManager's language; visit opens the chosen link.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest3 : MonoBehaviour
{
    public Quest qt;

    public LocalizationManager LM;

    public string lang;

    public int got;

    public Sprite vkIMG;

    public Sprite fbIMG;

    public string vkUrl = "https://vk.com/example_studio";

    public string fbUrl = "https://www.facebook.com/example.studio";

    public string url;

    void Awake()
    {
        qt = gameObject.GetComponent<Quest>();

        qt.complete = true;

        // Needs a scene object named LocalizationManager with that component; the language is read
        // only once, so later changes do not update this quest.
        LM = GameObject.Find("LocalizationManager").GetComponent<LocalizationManager>();

        lang = LM.Language;

        switch (lang)
        {
            case ("ENG"):
                url = fbUrl;
                qt.questText.text = "Visit our Facebook page!";
                qt.icon.sprite = fbIMG;
                break;
            case ("RU"):
                url = vkUrl;
                qt.questText.text = "Посетите нашу группу Вконтакте!";
                qt.icon.sprite = vkIMG;
                break;
            // Any language other than RU or ENG gets the same link, text and icon as ENG.
            default:
                url = fbUrl;
                qt.questText.text = "Visit our Facebook page!";
                qt.icon.sprite = fbIMG;
                break;
        }
        
    }

    public void visit ()
    {
        Application.OpenURL(url);
    }

}
