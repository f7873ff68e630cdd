using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the needle round the centre at speed degrees a second; the sign is the direction. The
/// block stands at angle 0 and the needle starts opposite it. Nothing turns before the first tap,
/// and the round is over when the needle reaches the block.
/// </summary>
public class RotationControl : MonoBehaviour
{
    public bool GameOn, GameOver;
    public int Clicks;
    public float speed, delta, Distance, Score, CoinsGot;
    public Text ScoreText;
    public GameObject PlusPoint;
    private float shownScore;

    void Awake() {
        transform.eulerAngles = new Vector3(0, 0, 180);
        Distance = 180;
    }

    public void StartGame() {
        GameOn = true;
    }

    void Update() {
        if (GameOn) {
            // Distance is the angle still to turn in the current direction, which a tap may have
            // just reversed. A step that would carry the needle past the block reaches it.
            float step = speed * Time.deltaTime;
            Distance = speed > 0 ? 360 - transform.eulerAngles.z : transform.eulerAngles.z;
            if (Mathf.Abs(step) >= Distance) {
                EndGame();
            } else {
                transform.Rotate(0, 0, step);
                Distance -= Mathf.Abs(step);
            }
        }

        // Each rise of Score, from a tap or an ability, shows the popup.
        if (Score > shownScore) {
            Instantiate(PlusPoint, transform.position, Quaternion.identity);
        }
        shownScore = Score;
        ScoreText.text = string.Empty + Score;
    }

    void EndGame() {
        GameOn = false;
        GameOver = true;
        PlayerPrefs.SetFloat("Coins", PlayerPrefs.GetFloat("Coins") + CoinsGot);
        if (Score > PlayerPrefs.GetFloat("Highscore")) {
            PlayerPrefs.SetFloat("Highscore", Score);
        }
        if (Clicks > PlayerPrefs.GetFloat("HighClicks")) {
            PlayerPrefs.SetFloat("HighClicks", Clicks);
        }
    }
}
