/*
 * Melee bot: within 1.5 units of Player it plays Attack, turns toward the player and, when the
 * 2-second cooldown has run out and Attack is set, subtracts damage from PlayerHelght.HpPlayer;
 * farther away it idles.
 */
using UnityEngine;

public class Narick : MonoBehaviour {
	public int Damage;
	public float SpeedRot;
	public Animator Anim;
	public float DistToPlayer;
	public float TimeAttack;
	public GameObject Player;
	public bool Attack;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(TimeAttack > 0)
		{
			TimeAttack -= Time.deltaTime;
		}
		Anim.SetBool ("Idle", false);
		DistToPlayer = Vector3.Distance (transform.position, Player.transform.position);
		if (DistToPlayer > 1.5f) 
		{
			Anim.SetBool ("Attack", false);
			Anim.SetBool ("Idle", true);
		}
		if (DistToPlayer <= 1.5f) {
			Anim.SetBool ("Attack", true);

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Player.transform.position - transform.position), SpeedRot * Time.deltaTime);

			if(TimeAttack <= 0 && Attack)
			{
				// Int overload: with Damage 10 the hit is 4 to 9.
				Player.GetComponent<PlayerHelght>().HpPlayer -= Random.Range(4, Damage);
				TimeAttack = 2;
			}
		}
	}
}
