/*
 * Keeps up to two quests on show and refills them on a three-hour cycle that survives restarts.
 * Start collects the child quests, spawns again any saved repeatable quest flagged RQ0 or RQ1, and
 * restores the deadline from six PlayerPrefs fields. Update drops finished quests, starts the
 * timer when fewer than two remain and calls genQuest when the timer runs out. genQuest adds one
 * repeatable quest of the other subtype and restarts the timer if there are still fewer than two.
 * timerRunning, gened and crtQuests are the shared state that these steps read and write.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuestManager : MonoBehaviour
{
    public List<GameObject> crtQuests;

    public GameObject[] allQuests;

    public Text timer, coins;
    public DateTime now, next;
    public TimeSpan left;
    public int timerRunning;
    public bool gened = false;

    public void Start() {
        timerRunning = PlayerPrefs.GetInt("TR");
        Debug.Log("Timer is running: " + PlayerPrefs.GetInt("TR"));
        crtQuests = new List<GameObject>();

        foreach (Transform child in transform) {
            crtQuests.Add(child.gameObject);
        }

        // The allQuests index doubles as the repeatable subtype, matching the RQ key that genQuest
        // writes.
        for (int i = 0; i < 2; i++) {
            int running = PlayerPrefs.GetInt("RQ"+i);
            Debug.Log("Quest ID: " + i + " Quest running:" + running);
            if (running == 1) {
                GameObject go = Instantiate(allQuests[i], transform.position, Quaternion.identity);
                go.transform.SetParent(gameObject.transform, false);
                go.GetComponent<Repeatable>().init();
                crtQuests.Add(go);
            }

        }

        if (timerRunning == 1)
        {
            // Rebuilds the deadline from its saved parts; if the deadline passed while the game
            // was closed, old entries are cleared and a quest is generated shortly after start.
            next = new DateTime(PlayerPrefs.GetInt("YNext"), PlayerPrefs.GetInt("MnNext"), PlayerPrefs.GetInt("DNext"), PlayerPrefs.GetInt("HNext"), PlayerPrefs.GetInt("MNext"), PlayerPrefs.GetInt("SNext"));

            now = DateTime.Now;
            left = next.Subtract(now);
            Debug.Log ( left.TotalSeconds );
            if (left.TotalSeconds <= 0) {
                gened = false;
                timerRunning = 0;
                PlayerPrefs.SetInt("TR", timerRunning);
                clrQuest();
                Invoke("genQuest", 0.1f);
            }
        }

        
    }

    public void Update() {
        now = DateTime.Now;
        coins.text = PlayerPrefs.GetFloat("Coins") + string.Empty;
        left = next.Subtract(now);
        clrQuest();
        // When no timer was restored, next stays at its default value, so left is negative; the
        // timerRunning check keeps that from generating a quest.
        if ((left.TotalSeconds <= 0) && (timerRunning == 1)) {
            gened = false;
            timerRunning = 0;
            PlayerPrefs.SetInt("TR", timerRunning);
            genQuest();
        }  

        if (crtQuests.Count < 2 && timerRunning == 0) {
            setTimer();
        }


        if (timerRunning == 0) {
            timer.text = string.Empty;
        } else {
            // The parts are not zero-padded: 2 hours, 5 minutes and 9 seconds shows as 2:5:9.
            timer.text = left.Hours + ":" + left.Minutes + ":" + left.Seconds;
        }
        
    }

    public void setTimer() {
        now = DateTime.Now;
        next = now.AddHours(3);
        // The deadline is saved field by field so that Start can rebuild it after a restart.
        PlayerPrefs.SetInt("YNext", next.Year);
        PlayerPrefs.SetInt("MnNext", next.Month);
        PlayerPrefs.SetInt("DNext", next.Day);
        PlayerPrefs.SetInt("HNext", next.Hour);
        PlayerPrefs.SetInt("MNext", next.Minute);
        PlayerPrefs.SetInt("SNext", next.Second);
        timerRunning = 1;
        PlayerPrefs.SetInt("TR", timerRunning);
        gened = false;
    }

    public void genQuest() {
        clrQuest();
        int oldGen = 10, newGen = 0;
        // gened blocks a second quest in the same cycle; setTimer and timer expiry reset it.
        if (gened == false) {
            Debug.Log(transform.childCount);
            if (transform.childCount < 2 ) {
                // Picks the subtype not already on show: an existing score quest (0) leads to a
                // clicks quest (1), and the other way round. With no repeatable quest, or with two
                // or more children, newGen stays 0.
                for (int i = 0; i < crtQuests.Count; i++) {
                    if (crtQuests[i] != null && !crtQuests[i].GetComponent<Quest>().defaulted) {
                        oldGen = crtQuests[i].GetComponent<Repeatable>().subtype;
                        if (oldGen == 0) {
                            newGen = 1;
                        } else {
                            newGen = 0;
                        }
                    }
                }

            }

            GameObject go = Instantiate(allQuests[newGen], transform.position, Quaternion.identity);
            go.transform.SetParent(gameObject.transform, false);
            go.GetComponent<Repeatable>().init();
            PlayerPrefs.SetInt("RQ"+newGen, 1);
            crtQuests.Add(go);
            gened = true;
            Debug.Log("Generated new quest with ID:" + newGen);
        }

        if (crtQuests.Count < 2) {
            setTimer();
        }
    }

    

    private void clrQuest() {
        for (int i = crtQuests.Count - 1; i >= 0; i--) {
            // A destroyed quest compares equal to null, and inactive ones are dropped as well;
            // walking backwards keeps RemoveAt from skipping the next entry.
            if (crtQuests[i] == null || !crtQuests[i].activeInHierarchy) {
                crtQuests.RemoveAt(i);
            }
        }
    }
}
