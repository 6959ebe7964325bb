using UnityEngine;

public class WhereMove : MonoBehaviour {
	public GameObject[] MoveObjs;
	public float RotSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The saved "MoveObjs" value picks the target; it must be a valid index into MoveObjs or
		// this throws each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((MoveObjs [PlayerPrefs.GetInt ("MoveObjs")].transform.position - transform.position)), RotSpeed * Time.deltaTime);
	
	}
}
