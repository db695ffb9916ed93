using UnityEngine;

public class LightNuke : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire2"))
		NukeTheRoom();
	}

	private void NukeTheRoom()
	{
		// Only monsters active at the moment of the press are found; anything spawned later is
		// unaffected.
		foreach(MonsterHealth m in FindObjectsOfType<MonsterHealth>())
		{
			// A fixed damage amount; a monster with more health than this survives.
			m.DoDamage(10000f);
		}
	}
}
