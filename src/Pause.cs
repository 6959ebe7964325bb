using UnityEngine;

public class Pause : MonoBehaviour {
	public GUIStyle PauseButton;
	public GUIStyle TextButton;
	public GUIStyle BackGround;
	public bool PauseBool = false;
	public string Resume;
	public string Menu;
	//управление
	public float w;
	public float s;
	public float a;
	public float d;

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// OnGUI runs several times per frame, so timeScale is re-set every pass from PauseBool.
	/// </summary>
	void OnGUI(){
		//если пауза не включина
		if(!PauseBool){
			//пауза не работает
			Time.timeScale = 1;
			//создаем кнопку
			if(GUI.Button(new Rect((Screen.width / 2.25f), (Screen.height / 200), (Screen.width / 10), (Screen.height / 8.8f)), string.Empty , PauseButton)){
				//если нажата то включаем паузу
				PauseBool = true;
			}
		}
		//если пауза включена
		if(PauseBool){
			//создаем заднйи фон паузы
			GUI.Box (new Rect (0,0,(Screen.width), Screen.height), string.Empty, BackGround);
			//пауза включена
			Time.timeScale = 0;
			//создаем кнопку
			if(GUI.Button(new Rect((Screen.width / 3.3f), (Screen.height / 6), (Screen.width / 2.5f), (Screen.height / 5)), Resume , TextButton)){
				//если нажата убираем паузу
				PauseBool = false;
			}
			//создаем кнопку
			if(GUI.Button(new Rect((Screen.width / 3.3f), (Screen.height / 2.5f), (Screen.width / 2.5f), (Screen.height / 5)), Menu , TextButton)){
				//если нажата то снимаем паузу и загружаем 0 сцену
				PauseBool = false;
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
		}
	}
}
