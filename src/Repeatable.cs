using UnityEngine;

/// <summary>
/// Target of a repeatable quest, saved under "RQuest"+subtype. 0 means there is no target yet, so
/// init generates one.
/// </summary>
public class Repeatable : MonoBehaviour
{
    public Quest qt;
    public int subtype;
    public int argument;

    public void init() {
        qt = gameObject.GetComponent<Quest>();
        if (PlayerPrefs.GetInt("RQuest"+subtype) == 0) {
            genQuest();
            qt.updDesc();
        } else {
            argument = PlayerPrefs.GetInt("RQuest"+subtype);
            switch (subtype)
            {
                case 0:
                    // Reward is the target plus 50 for a score quest, or plus 15 for a click
                    // quest.
                    qt.reward = argument + 50;
                    break;
                case 1:
                    qt.reward = argument + 15;
                    break;
            }
            qt.updDesc();
        }
    }

    public void Update() {
        switch (subtype)
        {
            case 0:
                // Compares against saved bests, so results from earlier games count. complete is
                // never cleared here.
                if (PlayerPrefs.GetFloat("Highscore") >= argument) {
                    qt.complete = true;
                }
                break;
            case 1:
                if (PlayerPrefs.GetFloat("HighClicks") >= argument) {
                    qt.complete = true;
                }
                break;
        }
    }

    public void genQuest() {
        switch (subtype)
        {
            case 0:
                // Target is 20% above the best score, rounded up: 33 gives 39.6, so 40 with a
                // reward of 90. A best of 0 gives a target of 1, as init reads 0 as unset.
                argument = Mathf.Max(1, Mathf.CeilToInt(PlayerPrefs.GetFloat("Highscore") + (PlayerPrefs.GetFloat("Highscore") * 0.2f)));
                qt.reward = argument + 50;
                PlayerPrefs.SetInt("RQuest"+subtype,argument);
                break;
            case 1:
                // Target is 15% above the best clicks, rounded up: 30 gives 34.5, so 35 with a
                // reward of 50. A best of 0 gives a target of 1, as for a score quest.
                argument = Mathf.Max(1, Mathf.CeilToInt(PlayerPrefs.GetFloat("HighClicks") + (PlayerPrefs.GetFloat("HighClicks") * 0.15f)));
                qt.reward = argument + 15;
                PlayerPrefs.SetInt("RQuest"+subtype,argument);
                break;
        }
    }
}
