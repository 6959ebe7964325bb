/*
 * Switches between fist (ChoiseWeapon 0) and weapon (1). A PlayerPrefs "Weapon" value of 1 means a
 * weapon is owned. Update shows Weapons[0] or Weapons[1] by Weapon_Bool, and Fire reads both
 * ChoiseWeapon and Weapon_Bool.
 */
using UnityEngine;

public class Weapon : MonoBehaviour 
{
    public GUIStyle Button_Hand;
    public GUIStyle Button_Weapon;
	public bool Weapon_Bool;
	public GameObject[] Weapons;
    public GUIStyle Button;
	public int ChoiseWeapon;
    public float w, s, a, d;
	void Start () 
	{
		Weapon_Bool =true;
	}

	void Update()
	{
		if(PlayerPrefs.GetInt("Weapon") == 0)
		{
			ChoiseWeapon = 0;
		}
		if(PlayerPrefs.GetInt("Weapon") == 1)
		{
			if(Weapon_Bool)
			{
				Weapons[0].SetActive(true);
				Weapons[1].SetActive(false);

			}
			if(!Weapon_Bool)
			{
				Weapons[1].SetActive(true);
				Weapons[0].SetActive(false);
			}
		}
		// This runs after the activation block, so both models stay hidden when no weapon is owned
		// or the fist is chosen. Weapons needs at least two entries.
		if(PlayerPrefs.GetInt("Weapon") == 0 || ChoiseWeapon == 0)
		{
				Weapons[1].SetActive(false);
				Weapons[0].SetActive(false);
		}
	}

	void OnGUI()
	{
        // The fist-to-weapon button is drawn only when a weapon is owned.
        if(ChoiseWeapon == 0 && PlayerPrefs.GetInt("Weapon") ==1)
        {
            if (GUI.Button(new Rect( Screen.width / 1.4f, -Screen.height / 15, Screen.width / 3.90f, Screen.height / 2.80f),"Choise",Button_Hand))
            {
                ChoiseWeapon = 1;
            }   
        }
        else if(ChoiseWeapon == 1)
        {
            // This is a RepeatButton, so holding it switches back to the fist.
            if (GUI.RepeatButton(new Rect(Screen.width / 1.4f, -Screen.height / 15, Screen.width / 3.90f, Screen.height / 2.80f), "Choise", Button_Weapon))
            {
                ChoiseWeapon = 0;
            }
        }
		
	}
}
