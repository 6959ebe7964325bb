/*
 * Handles the player's attacks. Update counts down the reload and fire timers, sets the Idle
 * animation flag, rebuilds the weapon and hand rays, and reloads automatically when the magazine
 * is empty. OnGUI draws the fist or weapon button according to the Weapon component's
 * ChoiseWeapon, and raycasts for hits on objects tagged Body. Ammo and cartridge counts persist in
 * PlayerPrefs. The PlayerPrefs "Move" key is set to 1 every frame and cleared while reloading or
 * attacking.
 */
using UnityEngine;

public class Fire : MonoBehaviour 
{
    public GUIStyle Text;
    public GUIStyle FireButton_Hand;
    public GUIStyle FireButton_Weapon;
	RaycastHit hit;
	Ray rayWeapon;
	Ray rayHand;
	public AudioClip FireSound;
	public AudioClip ReloadSound;
	public AudioClip NotAmmorSound;
	public Transform SparkEffect;
	public Transform HitBodyEffect;
	public GameObject _MyCamera;
	public GameObject HandHitPoint;
	public GameObject MazzlFlash;
	public int AmmorCount;
	public int MaxAmmorCount;
	public int Catrige;
	public float ReloadTimer;
	public float FireTimer;
	public bool Weapon;
    public float w, s, a, d;
	public Animator Anim;
	void Start()
	{
        AmmorCount = PlayerPrefs.GetInt("AmmorCount");
        Catrige = PlayerPrefs.GetInt("Catrige");
	}

	void Update()
	{
        // When both counts are used up, the stock is refilled to 25 rounds and 5 cartridges, not
        // to MaxAmmorCount.
        if(AmmorCount <= 0 && Catrige <= 0)
        {
            AmmorCount = 25;
            Catrige = 5;
        }
        PlayerPrefs.SetInt("Move",1);
		if(ReloadTimer > 0)
		{
			ReloadTimer-=Time.deltaTime;
		}
		if(FireTimer > 0)
		{
			FireTimer -= Time.deltaTime;
		}

		// Idle is cleared first and set again only when none of the five action flags is set.
		Anim.SetBool("Idle",false);
		if(!Anim.GetBool("Fire") && !Anim.GetBool("Reload") && !Anim.GetBool("Run")  && !Anim.GetBool("Hit")  && !Anim.GetBool("FireHand"))
		{
			Anim.SetBool("Idle",true);
		}

		Weapon = GetComponent<Weapon>().Weapon_Bool;
		rayWeapon = new Ray(_MyCamera.transform.position,transform.forward);
		rayHand = new Ray(HandHitPoint.transform.position,transform.forward);

		//   Reload     //
		if(AmmorCount <=0 && Catrige > 0 && ReloadTimer <=0)
		{
			print("перезаряджаюсь");
			ReloadTimer = 2.5f;
			Reload();
		}
		
		if(ReloadTimer > 0)
		{
            PlayerPrefs.SetInt("Move", 0);
		}

		// The Reload animation flag is cleared only after the timer has run out, with rounds
		// loaded and Weapon true.
		if(AmmorCount >0 && ReloadTimer <= 0 && Weapon)
		{
			Anim.SetBool("Reload",false);
		}
	}

	void Reload() // перезарядка
	{
        PlayerPrefs.SetInt("Move", 0);
		audio.PlayOneShot(ReloadSound);
		Anim.SetBool("Reload",true);
		Anim.SetBool("Fire",false);
		Anim.SetBool("Run",false);
		Anim.SetBool("Hit",false);
        AmmorCount = MaxAmmorCount;
		Catrige -= 1;
		print("перезарядив автомат" + AmmorCount + " | " + Catrige);
        PlayerPrefs.SetInt("AmmorCount", AmmorCount);
        PlayerPrefs.SetInt("Catrige", Catrige);
	}

	void OnGUI() // стрільба
	{
		// FireHand stays set until the fist cooldown ends.
		if(FireTimer <= 0)
		{
			Anim.SetBool("FireHand",false);
		}
		// Fire and the muzzle flash are switched off on every GUI pass and switched back on only
		// while the weapon button reports held.
		Anim.SetBool("Fire",false);
		MazzlFlash.SetActive(false);
		// RepeatButton returns true while held, which gives automatic fire. The button rectangle
		// is sized as fractions of the screen.
		if(GetComponent<Weapon>().ChoiseWeapon == 1 && GUI.RepeatButton(new Rect(Screen.width/1.30f,Screen.height/1.55f,Screen.width/4.37f,Screen.height/3.24f),"",FireButton_Weapon)) // огонь с оружия
		{
            PlayerPrefs.SetInt("Move", 0);
			if(ReloadTimer <= 0 && AmmorCount > 0 && Weapon)
			{
				MazzlFlash.SetActive(true);
				Anim.SetBool("Reload",false);
				Anim.SetBool("Fire",true);
				Anim.SetBool("Run",false);
				Anim.SetBool("Hit",false);
				Anim.SetBool("FireHand",false);
			}
			// FireTimer of 0.1 seconds allows about ten shots per second of holding.
			if(ReloadTimer <= 0 && AmmorCount > 0  && FireTimer <= 0 && Weapon)
			{
				AmmorCount-=1;
                PlayerPrefs.SetInt("AmmorCount", AmmorCount);
				audio.PlayOneShot(FireSound);
				// The ray starts at the camera position and follows this object's forward
				// direction, reaching up to 10000 units.
				if(Physics.Raycast(rayWeapon,out hit,10000))
				{
					if(hit.transform.gameObject.tag == "Body")
					{
						GameObject g = hit.transform.gameObject;
						// The hit object must carry both Healght and AI components. Integer
						// Random.Range excludes its maximum, so the damage is 25 to 49.
						g.GetComponent<Healght>().HP -= Random.Range(25,50);
						g.GetComponent<AI>().TimeHit = 0.7f;
						Quaternion rotation = Quaternion.FromToRotation(Vector3.up,hit.normal);
						// The effect is moved 0.01 units off the surface along the normal and
						// turned so that its up axis matches the normal.
						Instantiate(HitBodyEffect,hit.point + hit.normal * 0.01f, rotation);
						print("подання в обєкт: " + g.name + " з автомата");
					}
				}
				FireTimer = 0.1f;
			}
			else if(AmmorCount <= 0 && Catrige <= 0)
			{
				// This branch is reached only when no shot fired and both rounds and cartridges
				// are at zero.
				audio.PlayOneShot(NotAmmorSound);
			}
		}

		// A fist attack takes one click per hit. The animation plays even during the cooldown, but
		// damage of 5 to 19 applies only when FireTimer has run out, with a 4-unit reach and a
		// 1-second cooldown.
		if(GetComponent<Weapon>().ChoiseWeapon == 0 && GUI.Button(new Rect(Screen.width/1.20f,Screen.height/1.35f, Screen.width/7.50f,Screen.height/4.40f),"",FireButton_Hand)) // огонь с кулака
		{
            PlayerPrefs.SetInt("Move", 0);
			Anim.SetBool("FireHand",true);
			Anim.SetBool("Reload",false);
			Anim.SetBool("Fire",false);
			Anim.SetBool("Run",false);
			Anim.SetBool("Hit",false);
			if(FireTimer <= 0)
			{
				if(Physics.Raycast(rayHand,out hit,4))
				{
					if(hit.transform.gameObject.tag == "Body")
					{
						GameObject g = hit.transform.gameObject;
						g.GetComponent<Healght>().HP -= Random.Range(5,20);
						Quaternion rotation = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Instantiate(HitBodyEffect,hit.point + hit.normal * 0.01f, rotation);
						print("подання в обєкт: " + g.name + " кулаком");
					}
				}
				FireTimer = 1f;
			}
		}
		if(GetComponent<Weapon>().ChoiseWeapon == 1)
		{
			GUI.Label(new Rect(Screen.width/1.15f,Screen.height/5,Screen.width/5,Screen.height/3),AmmorCount + " / " + Catrige,Text);
		}
	}
}
