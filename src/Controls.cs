/*
 * Handles each tap during a run: it starts the game, counts the click, reverses and speeds up the
 * rotation, and uses RotationControl's Distance to charge abilities and award points.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
    public GameObject RotationSystem, Abilities;
    public float CrtDistance;

    public void Click() {
        if (!RotationSystem.GetComponent<RotationControl>().GameOver) {
            RotationSystem.GetComponent<RotationControl>().StartGame();
            RotationSystem.GetComponent<RotationControl>().Clicks++;
            float absSpeed = Mathf.Abs(RotationSystem.GetComponent<RotationControl>().speed);
            float signSpeed = Mathf.Sign(RotationSystem.GetComponent<RotationControl>().speed);
            // Reverses direction and adds delta to the size of the speed: speed 4 with delta 0.5
            // becomes -4.5. Mathf.Sign gives 1 for 0, so a speed of 0 becomes -delta.
            RotationSystem.GetComponent<RotationControl>().speed = (absSpeed + RotationSystem.GetComponent<RotationControl>().delta) * -signSpeed; 

            CrtDistance = RotationSystem.GetComponent<RotationControl>().Distance;
            // Taps within 60 charge every ability. From 10 upward, the score bands give 5 up to
            // 25, 3 up to 40 and 1 up to 60, and a tap below 10 charges but scores nothing.
            if (CrtDistance <= 60) {
                for (var i = 0; i < Abilities.GetComponent<Abilities>().AbilityArr.Length; i++) {
                    Abilities.GetComponent<Abilities>().AbilityArr[i].GetComponent<Ability>().Clicks++;
                }
            }

            if (CrtDistance >= 10)
            {
                if (CrtDistance <= 25)
                {
                    RotationSystem.GetComponent<RotationControl>().Score += 5;

                } else if (CrtDistance <= 40)
                {
                    RotationSystem.GetComponent<RotationControl>().Score += 3;

                } else if (CrtDistance <= 60)
                {
                    RotationSystem.GetComponent<RotationControl>().Score += 1;                
                }
            }
        }
    }
}
