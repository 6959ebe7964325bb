/*
 * Counts Timer down each frame. Once it reaches zero, it activates the first inactive entry in
 * cars and restarts the countdown at a random whole 5 to 19 seconds, so only one car wakes per
 * expiry.
 */
using UnityEngine;

public class BotActiveCar : MonoBehaviour
{
    public float Timer;
    public GameObject[] cars;
	void Start () 
    {
	
	}
	
	
	void Update () 
    {

        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }
        if (Timer <= 0)
        {


            for(int i = 0; i < cars.Length; i++)
            {
                if (cars[i].active == false && Timer <= 0)
                {
                   

                    cars[i].SetActive(true);
                    Timer = Random.Range(5, 20);
                
                }
            }
        }

	}
}
