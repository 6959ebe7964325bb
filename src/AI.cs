/*
 * Drives a wandering bot that walks forward, stops to turn for half a second at random intervals
 * or when something blocks its path, and removes itself when too far from its target. Three
 * countdown timers kept across frames control it: TimerItsTimeOfRot schedules the next turn,
 * TimerOfRot holds the current turn, and TimeHit pauses walking and plays the hit animation.
 */
using UnityEngine;

public class AI : MonoBehaviour {
	private RaycastHit hit;
	private Ray ray;
	public Transform PointRay;
	public float TimerOfRot;
	public float TimerItsTimeOfRot;
	public int Speed;
	public int RotSpeed;
	public int R;
	public bool hitIn;
	public Animator Anim;
	public float TimeHit;
	//findPlayerOrCar
	public GameObject Player;
	public float MaxDistanceToPlayer;
	public GameObject CarPlayer;
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("Player"))
		{
			Player = GameObject.FindGameObjectWithTag("Player");
		}
		if(GameObject.FindGameObjectWithTag("CarPlayer"))
		{
			CarPlayer = GameObject.FindGameObjectWithTag("CarPlayer");
		}
	}
	
	// Update is called once per frame

	void Update () {

		if(GameObject.FindGameObjectWithTag("Player"))
		{
			Player = GameObject.FindGameObjectWithTag("Player");
		}
		if(GameObject.FindGameObjectWithTag("CarPlayer"))
		{
			CarPlayer = GameObject.FindGameObjectWithTag("CarPlayer");
		}
		// A CarPlayer object, when present, replaces Player as the distance target.
		if(GameObject.FindGameObjectWithTag("CarPlayer"))
		{
			Player = CarPlayer;
		}
		else if(CarPlayer == null)
		{
			Player = GameObject.FindGameObjectWithTag("Player");
		}

		if (TimeHit <= 0) 
		{
			Anim.SetBool("Hit", false);
			if (Speed > 0) {
				Anim.SetBool ("Walk", true);
			}
			else if (Speed <= 0) {
				Anim.SetBool ("Walk", false);
			}
		} 
		else if (TimeHit > 0) 
		{
			Anim.SetBool("Hit", true);
		}

		hitIn = false;

		//луч
		ray = new Ray (PointRay.position, transform.forward); 

		//таймер который говорит сколько на данный момент оствшиолсь до поворота объекта

		if(TimerItsTimeOfRot > 0) 
		{
			TimerItsTimeOfRot -= Time.deltaTime;
		}

		//таймер который говорит сколько должен вращаться объект

		if(TimerOfRot > 0) 
		{
			TimerOfRot -= Time.deltaTime;
		}

		//таймер удара

		if (TimeHit > 0) 
		{
			TimeHit -= Time.deltaTime;
		}

		//если не бьем двигаемся
		if (TimeHit <= 0) 
		{
			transform.position += transform.forward * Speed * Time.deltaTime;
		}

		if (TimerItsTimeOfRot <= 0) {
			// Int overloads, so R is 1 to 19 and the next turn comes after 15 to 24 seconds; R of
			// 1 to 10 turns about up, 11 to 19 about down.
			R = Random.Range(1, 20);
			TimerOfRot = 0.5f;
			TimerItsTimeOfRot = Random.Range (15,25);
		}

		if (TimerOfRot > 0) {
			if (R <= 10) {
				Speed = 0;
				transform.Rotate (Vector3.up * RotSpeed * Time.deltaTime);
			}
			else if (R >= 10) {
				Speed = 0;
				transform.Rotate (Vector3.down * RotSpeed * Time.deltaTime);
			}

		}

		else if (TimerOfRot <= 0) {
			Speed = 1;
		}
		
		// An obstacle within 3 units restarts the half-second turn, keeping R's last direction, so
		// the bot stands and turns until the ray is clear.
		if (Physics.Raycast (ray, out hit, 3)) { 
			hitIn = true;
			TimerOfRot = 0.5f;
			print ("обхожу в обєкт  я: " + transform.name);
		}
		//выключение от дальности
		if (Vector3.Distance (transform.position, Player.transform.position) > MaxDistanceToPlayer) {
			Destroy(gameObject);
		}
	}
}
