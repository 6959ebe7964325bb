/*
 * Lets the player enter the nearest car. Start collects every object tagged Car once, and Update
 * moves Car to any closer one, enabling cars within 20 units and disabling those farther away.
 * OnGUI shows an enter button when Car is under 2 units away and not already driven; pressing it
 * hands control to that car's controller and ObjectsOn.
 */
using UnityEngine;

public class SitInCar : MonoBehaviour
{
    public GUIStyle ShopButton;
    public GUIStyle SitInCarText;
    public string SitInCarString;
    public GameObject[] Cars;
    public float DistToCar;
    public GameObject Car;
    public float w, s, a, d;



    void Start()
    {
        // At least one tagged car must exist at start, since Cars[0] is read. The array is never
        // refreshed, so cars disabled later stay in it.
        Cars = GameObject.FindGameObjectsWithTag("Car");
        Car = Cars[0];
        DistToCar = Vector3.Distance(transform.position, Car.transform.position);

    }


    void Update()
    {
        if (Car != null)
        {
            DistToCar = Vector3.Distance(transform.position, Car.transform.position);
        }
        for (int i = 0; i < Cars.Length; i++)
        {
            if (Vector3.Distance(Cars[i].transform.position, transform.position) < DistToCar)
            {
                Car = Cars[i];


            }

            if (Vector3.Distance(Cars[i].transform.position, transform.position) > 20)
            {
                Cars[i].SetActive(false);
            }
            if (Vector3.Distance(Cars[i].transform.position, transform.position) < 20)
            {
                Cars[i].SetActive(true);
            }
        }




    }
    void OnGUI()
    {
        if (Car != null)
        {
            if (Car.GetComponent<ObjectsOn>().Active == false)
            {
                if (DistToCar < 2)
                {
                    if (GUI.Button(new Rect(Screen.width / 1.15f, Screen.height / 2, Screen.width / 13, Screen.height / 6), string.Empty, ShopButton))
                    {
                        Car.GetComponent<CarControllerV2>().canControl = true;
                        Car.GetComponent<ObjectsOn>().Active = true;
                        Car.GetComponent<ObjectsOn>().iOnMachine = false;
                    }
                }
            }
        }
    }
}
