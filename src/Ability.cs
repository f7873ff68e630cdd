/*
 * Turns close taps into a charged ability effect during a run. Controls raises Clicks on each tap
 * within range, and while RotationControl reports GameOn, Update works out from type how many
 * clicks are still needed and shows that count. Once Clicks reaches the tier's threshold, Update
 * applies the effect to the shared RotationControl and resets Clicks. The scale pulse from grow
 * and decr marks the frame the count reaches zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;



    /// <summary>
    /// type picks the charge tier (1, 3 or 5 clicks for types 0, 1 and 2) and subtype the effect (0
    /// adds argument to CoinsGot, 1 adds it to Score, 2 multiplies speed by it); id is what
    /// AbilityShop saves as the active choice for the tier.
    /// </summary>
    public class Ability : MonoBehaviour {
        public int id, type, subtype;
        public float argument;

        public int Clicks = 0;
        public GameObject RotationSystem;
        public Text cdText;

        public int cd;

        

        // Start is called before the first frame update
        void Start() {
            // Takes the first object tagged ScoreSystem; with none in the scene the indexing
            // throws and RotationSystem stays unset.
            RotationSystem = GameObject.FindGameObjectsWithTag("ScoreSystem")[0];
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            
        }

        // Update is called once per frame
        void Update() {

            if (RotationSystem.GetComponent<RotationControl>().GameOn) {

                switch (type) {
                    case 0:
                        // cd is the clicks still needed: with type 1 and Clicks 2, cd is 3 - 2 =
                        // 1. A type outside 0 to 2 leaves cd at its last value.
                        cd = 1 - Clicks;
                        break;

                    case 1:
                        cd = 3 - Clicks;
                        break;

                    case 2:
                        cd = 5 - Clicks;
                        break;
                }

                // At cd 0 the pulse is scheduled, and the effect switch below runs in the same
                // frame and resets Clicks, so the next frame shows the full count again.
                if (cd != 0) {
                    cdText.gameObject.SetActive(true);
                    cdText.text = string.Empty + cd;
                } else {
                    Invoke("grow", 0 );
                    Invoke("decr", 0.1F );
                }

                
                // Each tier applies its effect once Clicks reaches the threshold, then sets Clicks
                // back to 0. Example: type 2, subtype 2, argument 0.8 and speed 10 give speed 8 on
                // the fifth counted click, and AbilityShop shows that argument as 20%.
                switch (type) {
                case 0:
                    switch (subtype) {
                    case 0:
                        if (Clicks >= 1) {
                            RotationSystem.GetComponent<RotationControl>().CoinsGot += argument;
                            Clicks = 0;
                        }
                        break;

                    case 1:
                        if (Clicks >= 1) {
                            RotationSystem.GetComponent<RotationControl>().Score += argument;
                            Clicks = 0;
                        }

                        break;

                    case 2:
                        if (Clicks >= 1) {
                            RotationSystem.GetComponent<RotationControl>().speed *= argument;
                            Clicks = 0;
                        }
                        break;
                    }
                    break;
                
                case 1:
                    switch (subtype) {
                    case 0:
                        if (Clicks >= 3) {
                            RotationSystem.GetComponent<RotationControl>().CoinsGot += argument;
                            Clicks = 0;
                        }
                        break;

                    case 1:
                        if (Clicks >= 3) {
                            RotationSystem.GetComponent<RotationControl>().Score += argument;
                            Clicks = 0;
                        }

                        break;

                    case 2:
                        if (Clicks >= 3) {
                            RotationSystem.GetComponent<RotationControl>().speed *= argument;
                            Clicks = 0;
                        }

                        break;
                    }
                    break;

                case 2:
                    switch (subtype) {
                    case 0:
                        if (Clicks >= 5) {
                            RotationSystem.GetComponent<RotationControl>().CoinsGot += argument;
                            Clicks = 0;
                        }
                        break;

                    case 1:
                        if (Clicks >= 5) {
                            RotationSystem.GetComponent<RotationControl>().Score += argument;
                            Clicks = 0;
                        }

                        break;

                    case 2:
                        if (Clicks >= 5) {
                            RotationSystem.GetComponent<RotationControl>().speed *= argument;
                            Clicks = 0;
                        }

                        break;
                    }
                    break;

                }
                
            }
        }
        
        /// <summary>
        /// The loop ends within this one call, so the scale steps straight to just over 1.1 in a
        /// single frame.
        /// </summary>
        void grow() {
            while (transform.localScale.x < 1.1f) {
                transform.localScale += new Vector3(0.0001f,0.0001f, 0f);
            }
        }
        
        /// <summary>
        /// Runs 0.1 seconds after grow and steps the scale back down to about 1 within one call.
        /// </summary>
        void decr() {
            while (transform.localScale.x > 1f) {
                transform.localScale -= new Vector3(0.0001f,0.0001f, 0f);
            }
        }
        

    }
