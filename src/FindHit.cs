/*
 * While any finger is down, a ray from the main camera through the first touch selects a collider
 * tagged Body, and FixedUpdate then turns this object smoothly toward it.
 */
using UnityEngine;

public class FindHit : MonoBehaviour {

	public Transform Cameras;
	public int fingerCount = 0;
	private Ray ray;
	private RaycastHit hit;
	public Transform TakeObject;
	public Transform HitPoint;
	public AudioClip Take;

	public bool IsObj;
	public GameObject Obj;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate () {
		if(IsObj && Obj != null)
		{
			transform.rotation =Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(Obj.transform.position - transform.position),  20 * Time.deltaTime);
		}
	}
	// Update is called once per frame
	void Update () {
		fingerCount = 0;

		foreach (Touch touch in Input.touches) 
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				fingerCount++;
			}
		}
		if (fingerCount > 0) 
		{
			if(IsObj)
			{
			 // Each touch frame clears the lock, so a touch that misses a Body drops the target;
			 // after release the last one stays.
			 IsObj = false; 
			}
			ray = Camera.mainCamera.ScreenPointToRay(Input.touches[0].position);

			if (Physics.Raycast (ray, out hit, 10000)) 
			{
				if(hit.collider.gameObject.tag == "Body")
				{

					Obj = hit.transform.gameObject;
					IsObj = true;

				}
			}
			
		}

		
	}
}
