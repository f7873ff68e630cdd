/*
 * Animates a floating point popup. It rises slowly and grows by 0.5 scale per second for delay
 * milliseconds, then moves up at speed units per second and destroys itself 1000 milliseconds
 * later. Times come from scaled Time.time, measured from spawn.
 */
using UnityEngine;

public class PlusPoint : MonoBehaviour
{
    public float CurrentTime, previousTime;
    public int i = 0;
    public float bufferTime;
    public int delay = 1000, speed = 100;

    void Start()
    {
        transform.localScale = new Vector3(0.7F, 0.7F, 0.7F);
        transform.position += new Vector3(0, 2.5F, 0);
        bufferTime = Time.time * 1000;
    }


    void Update()
    {
        CurrentTime = Time.time * 1000 - bufferTime;
        // At a time scale of 0.25 the first phase drops to 150 ms of game time, which is 600 ms of
        // real time.
        if (Time.timeScale == 0.25f)
		{
			delay = 150;
		}

        if (i == 0)
        {
           transform.Translate(0, Time.deltaTime, 0);
		   transform.localScale += new Vector3(0.5f*Time.deltaTime, 0.5f*Time.deltaTime, 0.5f*Time.deltaTime);
            if (CurrentTime - previousTime >= delay)
            {
                previousTime = CurrentTime;
                i = 1;
            }
        }
        if (i == 1)
        {
		   transform.Translate(0, Time.deltaTime*speed, 0); 
            if (CurrentTime - previousTime >= 1000)
            {
                Destroy(gameObject);
            }
        }
    }
}
