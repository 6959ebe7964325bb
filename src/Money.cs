/*
 * Draws a button that opens the shop by setting Magazine.InShop, next to a box showing the
 * PlayerPrefs "Money" value.
 */
using UnityEngine;

public class Money : MonoBehaviour 
{
    public GUIStyle MoneyImage;
    public GUIStyle Text;
    public Shop Magazine;
    public float w, s, a, d;
	void Start ()
	{
	}

	void Update ()
	{
		
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width/35, Screen.height / 5.2f , Screen.width/15 , Screen.height/9),"",MoneyImage))
		{
            Magazine.InShop = true;
		}
		GUI.Box(new Rect(Screen.width / 9.7f, Screen.height / 4.4f, Screen.width / 15, Screen.height / 9), "| " + PlayerPrefs.GetInt("Money"), Text);
	}
}
