/*
 * Each frame, reads the saved AU flag and marks this object's Quest complete once it equals 1.
 */
using UnityEngine;

public class Quest0 : MonoBehaviour
{
    public Quest qt;

    public int got;

    void Awake()
    {
        qt = gameObject.GetComponent<Quest>();
    }

    void Update()
    {
        got = PlayerPrefs.GetInt("AU");

        if (got == 1)
        {
            qt.complete = true;
        }
    }
}
