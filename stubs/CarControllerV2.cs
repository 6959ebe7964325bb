// Replacement for the third-party car controller CarControllerV2, written from its callers
// (ObjectsOn, SitInCar): while canControl is true the car turns by the Horizontal axis and drives
// forward by the Vertical axis; otherwise it stays put.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
	public bool canControl;

	void Update ()
	{
		if (canControl)
		{
			transform.Rotate (Vector3.up * 90 * Input.GetAxis ("Horizontal") * Time.deltaTime);
			transform.position += transform.forward * 10 * Input.GetAxis ("Vertical") * Time.deltaTime;
		}
	}
}
