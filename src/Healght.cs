using UnityEngine;

public class Healght : MonoBehaviour {

	public bool Police;
	//здоровье
	public int HP;
	//труп
	public Transform DeadBody;
	//компьюетрный нарик
	public bool Narick;
	//компьютерный 1 рабочий
	public bool Rab_1;
	//компьютерный 2 рабочий
	public bool Rab_2;
	public bool Boss;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//если хп меньше нуля
		if (HP <= 0) {
			//если убит полицейский
			if (Police) {
					// Runs every frame while HP is at or below zero, but Destroy ends it after
					// this frame.
					GameObject.FindGameObjectWithTag ("Spawn").GetComponent<Spawn_Bot> ().SpawnPoliceMans = false;
			}
			//если компьютерный нарик
			if (Narick) {
				//то после его убийства выполняется 3 задание
				GameObject.FindGameObjectWithTag ("ObjMission").GetComponent<Missions> ().Kill_Mission_3_narik = 1;
			}
			//если компьютерный 2 рабоий
			if(Rab_2)
			{
				//после его убийства то выполняется 4 задание
				GameObject.FindGameObjectWithTag("ObjMission").GetComponent<Missions>().Kill_Mission_4_PoliseAndWorking = 2;
			}
			if(Boss)
			{
				GameObject.FindGameObjectWithTag("ObjMission").GetComponent<Missions>().Kill_Mission_5_Boss = 1;
			}
			//если не полиция
			if (!Police) {
				//плюсуем после убийства деньги от 10 до 20$
				// Int overload, so the reward is 10 to 19, never 20.
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + Random.Range (10, 20));
			}

			//после убийства на 60 сек можно будет заспавнить полицию
				GameObject.FindGameObjectWithTag ("Spawn").GetComponent<Spawn_Bot> ().TimePolice += 60;
			
			//создаем труп с таким же поворотом и на месте бота
			Instantiate (DeadBody, transform.position, transform.rotation);
			//уничтожаем бота
			Destroy (gameObject);
			// Destroy is deferred to the end of the frame, so the name is still readable here.
			print (transform.name + " - Вбитий");
		}
	}

	//проверка на столкновения
	void OnCollisionEnter(Collision col){

		//если сбила машина, в которой едет игрок, то убить сразу
		if (GameObject.FindGameObjectWithTag ("CarPlayer") && col.gameObject.tag == "Car" && col.gameObject.GetComponent<ObjectsOn> ().Active) {
			HP = 0;
		}
	}
}
