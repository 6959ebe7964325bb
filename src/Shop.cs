using UnityEngine;

/// <summary>
/// Opened by the Money button. Sells the weapon: Money falls by Price and "Weapon" becomes 1; with
/// too little money nothing changes.
/// </summary>
public class Shop : MonoBehaviour 
{
	public bool InShop;
	public int Price;
	public string Buy;
	public string Close;
	public GUIStyle BackGround;
	public GUIStyle ButtonText;

	void OnGUI ()
	{
		if (InShop)
		{
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, BackGround);
			if (GUI.Button (new Rect (Screen.width / 3.3f, Screen.height / 4, Screen.width / 2.5f, Screen.height / 5), Buy + " " + Price, ButtonText))
			{
				int money = PlayerPrefs.GetInt ("Money");
				if (money >= Price)
				{
					PlayerPrefs.SetInt ("Money", money - Price);
					PlayerPrefs.SetInt ("Weapon", 1);
				}
			}
			if (GUI.Button (new Rect (Screen.width / 3.3f, Screen.height / 2, Screen.width / 2.5f, Screen.height / 5), Close, ButtonText))
			{
				InShop = false;
			}
		}
	}
}
