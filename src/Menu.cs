/*
 * Draws the start menu with immediate-mode GUI. _window 0 shows Play, Exit and two icon buttons,
 * and Play switches _window to 1. That window draws a loading screen with two text boxes and loads
 * scene index 1. The ad SDK is initialized once on start.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class Menu : MonoBehaviour 
{
	public GUIStyle Vk;
	public GUIStyle PlayeMarket;
	public string appKey;
	public float Timer;
	public string Play;
	public string exit;
	public int _window;
    
    public string TExtForLoadingTime;
    public string TExtForController;
	public GUIStyle ButtonText;
	public GUIStyle BackGround;
	public GUIStyle Text;
    public float w,s,a,d;
      
	  


	
	// Use this for initialization
	void Start () 
	{
		Appodeal.initialize(appKey);



	}
	
	// Update is called once per frame
	void Update () 
	{
		

	

	}

	void OnGUI()
	{

		if (_window == 0)
		{
			GUI.Box(new Rect(0,0,Screen.width,Screen.height), string.Empty, BackGround);
			// Rects are fractions of the screen, so the layout scales with it: on a 1000 by 800
			// screen, Play sits at x≈303 and y=200, and is 400 wide and 160 tall.
			if (GUI.Button(new Rect(Screen.width/3.3f, Screen.height/4, Screen.width/2.5f, Screen.height/5), Play, ButtonText))
			{
				_window = 1;
			}
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 2f, Screen.width / 2.5f, Screen.height / 5), exit, ButtonText))
            {
                Application.Quit();
            }
            // The two icon buttons have no label, so their look comes wholly from the Vk and
            // PlayeMarket styles; each one opens a fixed URL in the browser.
            if (GUI.Button(new Rect(Screen.width / 200,Screen.height/1.3f , Screen.width / 8, Screen.height / 5), string.Empty, Vk))
            {
                Application.OpenURL("http://vk.com/bratetix");
            }
			if (GUI.Button(new Rect(Screen.width/7.87f,Screen.height/1.27f , Screen.width/9.16f, Screen.height/5.95f), string.Empty, PlayeMarket))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Evsavik");
			}

		}
		if (_window == 1)
		{
			GUI.Box(new Rect(0,0,Screen.width,Screen.height), "Loading... ", BackGround);
            GUI.Box(new Rect(Screen.width / 3, Screen.height / 1.5f, Screen.width / 2.6f, Screen.height / 2), TExtForLoadingTime, Text);
            GUI.Box(new Rect(Screen.width / 3, Screen.height / 1.8f, Screen.width / 2.6f, Screen.height / 2), TExtForController, Text);
			Application.LoadLevel(1);
		}
	}
}
