/*
 * Switches the car it sits on between driving and walking. While Active, each Update shows the car
 * camera, MobGUI and CarPlayer and hides the player and its joysticks. The exit button disables
 * the car controller and sets iOnMachine; the next Update then places the player beside the car,
 * restores walking controls and clears the flag so that this runs once.
 */
using UnityEngine;

public class ObjectsOn : MonoBehaviour
{
    public GUIStyle ShopButton;
    public GUIStyle OutCarTest;
    public string OutCar;
    public GameObject _MyCamera;
    public GameObject Player;
    public GameObject[] PlayerJoistick;
    public bool Active;
    public bool iOnMachine;
    public GameObject[] MobGUI;
    public GameObject CarPlayer;
    public float w, s, a, d;




    void Start()
    {

    }

    void Update()
    {

        if (Active == true)
        {
            _MyCamera.SetActive(true);
            Player.SetActive(false);
            MobGUI[0].SetActive(true);
            MobGUI[1].SetActive(true);
            PlayerJoistick[1].SetActive(false);
            PlayerJoistick[0].SetActive(false);
            CarPlayer.SetActive(true);
        }


        if (Active == false)
        {
            _MyCamera.SetActive(false);
        }

        if (iOnMachine == true)
        {

            // Places the player 2 units along +x and -z from the car, keeping the player's own
            // height; a car at (10, 0, 5) puts the player at (12, y, 3).
            Player.transform.position = new Vector3(transform.position.x + 2f, Player.transform.position.y, transform.position.z - 2f);


            Player.SetActive(true);
            MobGUI[0].SetActive(false);
            MobGUI[1].SetActive(false);
            PlayerJoistick[1].SetActive(true);
            PlayerJoistick[0].SetActive(true);
            CarPlayer.SetActive(false);
            iOnMachine = false;
        }





    }


    void OnGUI()
    {
        if (Active == true)
        {
            if (GUI.Button(new Rect(Screen.width / 1.15f, Screen.height / 2, Screen.width / 12, Screen.height / 6), string.Empty, ShopButton))
            {
                iOnMachine = true;
                GetComponent<CarControllerV2>().canControl = false;
                Active = false;



            }
        }


    }
}
