/*
 * Tracks the player's health, stored in PlayerPrefs "HpPlayer". At zero it spawns one dead body,
 * disables the listed objects and shows a 5-second countdown. It then clears the Money and Weapon
 * prefs and loads scene 1.
 */
using UnityEngine;

public class PlayerHelght : MonoBehaviour 
{
    public GUIStyle BackGround;
	public int HpPlayer;
	public Transform DeadBody;
    public float TimeWithDead;
    public float TimeDead;
    public GameObject Hospital;
    public bool _Dead;
    public bool InCar;
    public GameObject[] DisabelObjs;
    public GameObject CarPoint_4;
    public float w, s, a, d;
    public GUIStyle Hp;
    public GUIStyle TextHp;
	bool SpawnDeadBody;
	void Start ()
	{
        HpPlayer = PlayerPrefs.GetInt("HpPlayer");
        // A missing or non-positive saved value starts the player at 100.
        if(HpPlayer <= 0)
        {
            HpPlayer = 100;
        }
	}

	void Update ()
    {
        if(TimeWithDead > 0)
        {
            TimeWithDead-= Time.deltaTime;
        }
        PlayerPrefs.SetInt("HpPlayer",HpPlayer);
        if(HpPlayer > PlayerPrefs.GetInt("HpPlayer") || HpPlayer < PlayerPrefs.GetInt("HpPlayer"))
        {
            HpPlayer = PlayerPrefs.GetInt("HpPlayer");
        }
		if(HpPlayer <= 0)
		{
            // _Dead is set right after, so the countdown is started only on the first dead frame.
            if(!_Dead && HpPlayer <= 0)
            {
                TimeWithDead = 5;
            }
            _Dead = true;
			if(!SpawnDeadBody)
			{
				Instantiate(DeadBody,transform.position,transform.rotation);
				SpawnDeadBody = true;
			}
            // This runs after this frame's save of HpPlayer, so on the frame that loads the level
            // the stored value is 100.
            PlayerPrefs.SetInt("HpPlayer", 100);
            for (int i = 0; i < DisabelObjs.Length; i++)
            {
                DisabelObjs[i].SetActive(false);
            }
		}
        if (_Dead && TimeWithDead <= 0)
        {
            PlayerPrefs.SetInt("Money", 0);
            PlayerPrefs.SetInt("Weapon", 0);
            Application.LoadLevel(1);
        }
	}

	void OnGUI()
	{
        // The health display is hidden while InCar is set.
        if(!InCar)
        {
            GUI.Box(new Rect(Screen.width / 200, Screen.height / 200, Screen.width / 10, Screen.height / 8), "", Hp);
		    GUI.Box(new Rect(Screen.width / 7, Screen.height / 20, Screen.width /8, Screen.height/6), "| " + HpPlayer, TextHp);
        }

        // A full-screen overlay shows the rounded number of seconds left.
        if(TimeWithDead > 0)
        {
            GUI.Box(new Rect(0,0,Screen.width,Screen.height),"" + Mathf.Round(TimeWithDead),BackGround);
        }

	}
}
