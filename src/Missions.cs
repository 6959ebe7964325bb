/*
 * Runs a linear mission chain whose step is stored in PlayerPrefs under "Mission", from 1 to 11,
 * so progress persists between sessions. Update measures distances to the current mission point,
 * enables the NPCs that step needs and sets _window once the goal is met. OnGUI draws the distance
 * and kill HUD, shows briefing screens where a window has one, and writes the next mission number.
 * Goals are reaching a point, delivering carForMission_3 to a point, or a kill counter reaching 1,
 * and some steps add to "Money". At 11, no distance is measured and no HUD is drawn.
 */
using UnityEngine;

public class Missions : MonoBehaviour {

    /// <summary>
    /// Marker shown only during mission 3 while the player is on foot, leading to carForMission_3;
    /// below 11 it is hidden in every other case.
    /// </summary>
    public GameObject CarPoint_4;
    public GameObject Narick;
    public GameObject Rabitniki_1;
    public GameObject Rabotnick_2;
    public GameObject Boss;
    /// <summary>
    /// Guards that are active only while the mission is 9; null entries are skipped.
    /// </summary>
    public GameObject[] Ohorona;
    /// <summary>
    /// Copy of the stored mission number, refreshed on every Update.
    /// </summary>
    public int NamMission;
    /// <summary>
    /// Indexed directly by the mission number, so it needs entries up to index 10; only the entry
    /// matching the current mission is kept active.
    /// </summary>
    public GameObject[] MissionPoints;
    public GameObject carForMission_3;
    public GameObject Player;
    /// <summary>
    /// Last object found with the tag CarPlayer. It is only overwritten when a new one is found, so
    /// it keeps the old reference after the player leaves the car.
    /// </summary>
    public GameObject CarSo;
    public float CarDist;
    /// <summary>
    /// Player distance used for point goals and the on-foot HUD; during mission 3 on foot it
    /// targets carForMission_3 instead.
    /// </summary>
    public float DistToPoint;
    public float SoCarDist;
    public GUIStyle Point;
    public GUIStyle Deads;
    public GUIStyle BackGround;
    public GUIStyle ButtonText;
    public GUIStyle Text;
    /// <summary>
    /// Kill counters are only read here: missions 5, 7 and 9 finish when the matching counter
    /// reaches its target.
    /// </summary>
    public int Kill_Mission_3_narik;
    public int Kill_Mission_4_PoliseAndWorking;
    public bool ZapravkaBah;
    public int Kill_Mission_5_Boss;    
    /// <summary>
    /// 0 means normal play. Values 1 to 10 pick a screen in OnGUI; Update sets them when a goal is
    /// met, and they go back to 0 once the mission number advances.
    /// </summary>
    public int _window;
    /// <summary>
    /// Text_Mission_1 to Text_Mission_6 are shown by windows 1, 2, 4, 6, 8 and 10, in that order.
    /// </summary>
    public string Text_Mission_1;
    public string Text_Mission_2;
    public string Text_Mission_3;
    public string Text_Mission_4;
    public string Text_Mission_5;
    public string Text_Mission_6;
    public float w, s, a, d;
    
	


    void Start()
    {
        // A missing key reads as 0, so a first run starts at mission 1 while saved progress is
        // left alone.
        if (PlayerPrefs.GetInt("Mission") == 0)
        {
            PlayerPrefs.SetInt("Mission", 1);
        }

    }

   

    void Update()
    {

        // Only an active object with this tag is found, so this tells whether the player is
        // driving right now; OnGUI repeats the same lookup.
        if (GameObject.FindGameObjectWithTag("CarPlayer"))
        {
            CarSo = GameObject.FindGameObjectWithTag("CarPlayer");
        }


        if (PlayerPrefs.GetInt("Mission") < 11)
        {
            // CarDist is the distance from carForMission_3 to the current mission point; it only
            // decides completion in mission 3.
            if (carForMission_3 != null)
            {
                CarDist = Vector3.Distance(carForMission_3.transform.position, MissionPoints[PlayerPrefs.GetInt("Mission")].transform.position);
            }
        }

        if (CarSo != null && PlayerPrefs.GetInt("Mission") < 11)
        {

            // SoCarDist is the distance the HUD shows while driving outside mission 3.
            SoCarDist = Vector3.Distance(CarSo.transform.position, MissionPoints[PlayerPrefs.GetInt("Mission")].transform.position);
        }




        // Outside mission 3, the player's own distance to the current point decides completion,
        // and the car marker is hidden.
        if (PlayerPrefs.GetInt("Mission") != 3 && PlayerPrefs.GetInt("Mission") < 11)
        {
            DistToPoint = Vector3.Distance(Player.transform.position, MissionPoints[PlayerPrefs.GetInt("Mission")].transform.position);



            if (CarPoint_4.active)
            {
                CarPoint_4.SetActive(false);
            }
        }

        // Mission 3 on foot: the target is the car to be delivered, so DistToPoint measures to
        // carForMission_3 and its marker is shown.
        if (PlayerPrefs.GetInt("Mission") == 3 && !GameObject.FindGameObjectWithTag("CarPlayer"))
        {
            DistToPoint = Vector3.Distance(Player.transform.position, carForMission_3.transform.position);
            if (!CarPoint_4.active)
            {
                CarPoint_4.SetActive(true);
            }
        }


        // Mission 3 while driving: the distance is measured to the delivery point again and the
        // marker is hidden.
        if (PlayerPrefs.GetInt("Mission") == 3 && GameObject.FindGameObjectWithTag("CarPlayer"))
        {
            DistToPoint = Vector3.Distance(Player.transform.position, MissionPoints[PlayerPrefs.GetInt("Mission")].transform.position);
            if (CarPoint_4.active)
            {
                CarPoint_4.SetActive(false);
            }
        }

        NamMission = PlayerPrefs.GetInt("Mission");

        // Restores normal time whenever no screen is open, undoing the pause set by a briefing
        // after its OK resets _window.
        if (_window == 0)
        {
            Time.timeScale = 1;
        }
        // Each mission block sets which NPCs exist: Narick only in 5, Rabitniki_1 and Rabotnick_2
        // only in 7, and Boss only in 9. Null or destroyed fields are skipped.
        if (PlayerPrefs.GetInt("Mission") == 1)
        { 
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }

            // Coming within 1 unit of point 1 opens window 1, whose OK moves on to mission 2.
            if (DistToPoint < 1)
            {
                _window = 1;
            }
        }


        if (PlayerPrefs.GetInt("Mission") == 2)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }


            if (DistToPoint < 1)
            {
                _window = 2;
            }
        }

        if (PlayerPrefs.GetInt("Mission") == 3)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }

            // Mission 3 ends when the delivered car is within 3 units of point 3, which adds 50 to
            // Money; window 3 then stores mission 4 on the next GUI pass.
            if (CarDist < 3)
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 50);
                _window = 3;
            }

        }

        if (PlayerPrefs.GetInt("Mission") == 4)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }



            if (DistToPoint < 1)
            {
                _window = 4;
            }
        }

        if (PlayerPrefs.GetInt("Mission") == 5)
        {
            if (Narick != null)
            {
                Narick.SetActive(true);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }




            // Mission 5 completes only when the counter is exactly 1, and it pays 100.
            if (Kill_Mission_3_narik == 1)
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 100);
                _window = 5;
            }

        }

        if (PlayerPrefs.GetInt("Mission") == 6)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }



            if (DistToPoint < 1)
            {
                _window = 6;
            }
        }

        if (PlayerPrefs.GetInt("Mission") == 7)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(true);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(true);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }




            // Mission 7 checks for at least 1, so any positive count completes it and pays 300.
            if (Kill_Mission_4_PoliseAndWorking >= 1)
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 300);
                _window = 7;
            }

        }

        if (PlayerPrefs.GetInt("Mission") == 8)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }


            if (DistToPoint < 1)
            {
                _window = 8;
            }
      
        }

        if (PlayerPrefs.GetInt("Mission") == 9)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(true);
            }





            // The boss step completes only when the counter is exactly 1, and it pays 500.
            if (Kill_Mission_5_Boss == 1)
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500);
                _window = 9;
            }

        }

        if (PlayerPrefs.GetInt("Mission") == 10)
        {
            if (Narick != null)
            {
                Narick.SetActive(false);
            }
            if (Rabitniki_1 != null)
            {
                Rabitniki_1.SetActive(false);
            }
            if (Rabotnick_2 != null)
            {
                Rabotnick_2.SetActive(false);
            }
            if (Boss != null)
            {
                Boss.SetActive(false);
            }


            // Window 10 shows the last briefing, and its OK stores 11, which ends the chain.
            if (DistToPoint < 1)
            {
                _window = 10;
            }

        }


        // Keeps only the current mission's point active: at mission 4, for example,
        // MissionPoints[4] is switched on and every other entry off. Entries must not be null.
        for (int i = 0; i < MissionPoints.Length; i++)
        {
            if (i != PlayerPrefs.GetInt("Mission"))
            {
                if (MissionPoints[i].active)
                {
                    MissionPoints[i].SetActive(false);
                }
            }
            else
            {
 
                if (i == PlayerPrefs.GetInt("Mission") && MissionPoints[i].active == false)
                {
                    MissionPoints[i].SetActive(true);
                }
            }
        }
        // Guards are on for mission 9 and off for every other value, including 11.
        for (int i = 0; i < Ohorona.Length; i++)
        {
            if (PlayerPrefs.GetInt("Mission") == 9)
            {
                if (Ohorona[i] != null)
                {
                  Ohorona[i].SetActive(true);

                }
            }
            else
            {
                if (Ohorona[i] != null)
                {
                    Ohorona[i].SetActive(false);
                   
                }
            }
        }

    }
  
   
    void OnGUI()
    {
        // Distance HUD: an icon plus the rounded distance, so 12.6 shows as "13 | m". On foot it
        // uses DistToPoint, and in a car it uses SoCarDist.
        if (PlayerPrefs.GetInt("Mission") < 11)
        {
            if (PlayerPrefs.GetInt("Mission") != 3)
            {
                if (!GameObject.FindGameObjectWithTag("CarPlayer"))
                {
                    GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 27, Screen.height / 10), string.Empty, Point);
                    GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 7, Screen.height / 7), Mathf.Round(DistToPoint) + " | m", Text);
                }
            } 

        }


        if (PlayerPrefs.GetInt("Mission") < 11)
        {
            if (PlayerPrefs.GetInt("Mission") != 3)
            {
                if (GameObject.FindGameObjectWithTag("CarPlayer"))
                {
                    GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 27, Screen.height / 10), string.Empty, Point);
                    GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 7, Screen.height / 7), Mathf.Round(SoCarDist) + " | m", Text);
                }
            }
        }

        // Mission 3 swaps sources: driving shows CarDist, from the delivered car to the point,
        // while walking shows DistToPoint, from the player to that car.
        if (PlayerPrefs.GetInt("Mission") == 3 && GameObject.FindGameObjectWithTag("CarPlayer"))
        {
            GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 27, Screen.height / 10), string.Empty, Point);
            GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 7, Screen.height / 7), Mathf.Round(CarDist) + " | m", Text);
        }

        if (PlayerPrefs.GetInt("Mission") == 3 && !GameObject.FindGameObjectWithTag("CarPlayer"))
        {
            GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 27, Screen.height / 10), string.Empty, Point);
            GUI.Box(new Rect(Screen.width / 25, Screen.height / 3, Screen.width / 7, Screen.height / 7), Mathf.Round(DistToPoint) + " | m", Text);
        }


        // Kill counters for missions 5, 7 and 9, each drawn against a target of 1.
        if (PlayerPrefs.GetInt("Mission") == 5)
        {
            GUI.Box(new Rect(Screen.width / 37, Screen.height / 2.2f, Screen.width / 15, Screen.height / 10), string.Empty, Deads);
            GUI.Box(new Rect(Screen.width / 12, Screen.height / 2.2f, Screen.width / 15, Screen.height / 10), Kill_Mission_3_narik + " / 1", Text);
            
        }



        if (PlayerPrefs.GetInt("Mission") == 7)
        {
            GUI.Box(new Rect(Screen.width / 37, Screen.height / 2.2f, Screen.width / 15, Screen.height / 10), string.Empty, Deads);
            GUI.Box(new Rect(Screen.width / 12, Screen.height / 2.2f, Screen.width / 15, Screen.height / 10), Kill_Mission_4_PoliseAndWorking + " / 1", Text);  
        }

        if (PlayerPrefs.GetInt("Mission") == 9)
        {
            GUI.Box(new Rect(Screen.width / 37, Screen.height / 2.2f, Screen.width / 15, Screen.height / 10), string.Empty, Deads);
            GUI.Box(new Rect(Screen.width / 12, Screen.height / 2.2f, Screen.width / 15, Screen.height / 10), Kill_Mission_5_Boss + " / 1", Text);

        }


        // Windows 1, 2, 4, 6, 8 and 10 are briefings: the game pauses until OK moves to the next mission.
        if (_window == 1)
        {
            // A timeScale of 0 freezes time-scaled movement while the briefing is up; Update sets
            // it back to 1 once _window is 0.
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Text_Mission_1, BackGround);
            // OK stores the next mission at once, so Update switches targets and NPCs from the
            // next frame.
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 1.7f, Screen.width / 2.5f, Screen.height / 5), "OK", ButtonText))
            {
                PlayerPrefs.SetInt("Mission", 2);
                _window = 0;
            }
        }
        if (_window == 2)
        {
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Text_Mission_2, BackGround);
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 1.7f, Screen.width / 2.5f, Screen.height / 5), "OK", ButtonText))
            {
                PlayerPrefs.SetInt("Mission", 3);
                _window = 0;
            }
        }
        // Windows 3, 5, 7 and 9 hold no text and only move the mission on.
        if (_window == 3)
        {
            PlayerPrefs.SetInt("Mission", 4);
            _window = 0;
        }
        if (_window == 4)
        {
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Text_Mission_3, BackGround);
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 1.7f, Screen.width / 2.5f, Screen.height / 5), "OK", ButtonText))
            {
                PlayerPrefs.SetInt("Mission", 5);
                _window = 0;
            }
        }
        if (_window == 5)
        {
            PlayerPrefs.SetInt("Mission", 6);
            _window = 0;
        }
        if (_window == 6)
        {
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Text_Mission_4, BackGround);
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 1.7f, Screen.width / 2.5f, Screen.height / 5), "OK", ButtonText))
            {
                PlayerPrefs.SetInt("Mission", 7);
                _window = 0;
            }
        }
        if (_window == 7)
        {
            PlayerPrefs.SetInt("Mission", 8);
            _window = 0;
        }
        if (_window == 8)
        {
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Text_Mission_5, BackGround);
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 1.7f, Screen.width / 2.5f, Screen.height / 5), "OK", ButtonText))
            {
                PlayerPrefs.SetInt("Mission", 9);
                _window = 0;
            }
        }
        if (_window == 9)
        {
            PlayerPrefs.SetInt("Mission", 10);
            _window = 0;
        }
        if (_window == 10)
        {
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Text_Mission_6, BackGround);
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 1.7f, Screen.width / 2.5f, Screen.height / 5), "OK", ButtonText))
            {
                // Mission 11 passes every check in Update, so no further window can open.
                PlayerPrefs.SetInt("Mission", 11);
                _window = 0;
            }
        }
        
    }

}
