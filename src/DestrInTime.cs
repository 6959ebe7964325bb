using UnityEngine;

/// <summary>
/// Destroys its own GameObject once DestTime seconds have passed.
/// </summary>
public class DestrInTime : MonoBehaviour
{
	public float DestTime;

	// Update is called once per frame
	void Update ()
	{
		DestTime -=	Time.deltaTime;
		
		if (DestTime <= 0)
		{
			
			Destroy(gameObject);
				
		}

	}
}
