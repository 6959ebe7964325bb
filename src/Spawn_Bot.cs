using UnityEngine;

/// <summary>
/// While police time from kills lasts, keeps one policeman at a time in the scene. Healght adds 60 s
/// to TimePolice at every kill and clears SpawnPoliceMans when a policeman dies.
/// </summary>
public class Spawn_Bot : MonoBehaviour 
{
	public bool SpawnPoliceMans;
	public float TimePolice;
	public GameObject PoliceMan;

	void Update ()
	{
		if (TimePolice > 0)
		{
			TimePolice -= Time.deltaTime;
			if (!SpawnPoliceMans)
			{
				Instantiate (PoliceMan, transform.position, transform.rotation);
				SpawnPoliceMans = true;
			}
		}
	}
}
