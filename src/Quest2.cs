/*
 * Each frame, reads the saved AW flag and marks this object's Quest complete once it equals 1.
 */
using UnityEngine;

public class Quest2 : MonoBehaviour
{
    public Quest qt;

    public int got;

    void Awake()
    {
        qt = gameObject.GetComponent<Quest>();
    }

    void Update()
    {
        got = PlayerPrefs.GetInt("AW");

        if (got == 1)
        {
            qt.complete = true;
        }
    }
}
