/*
 * Seeds a per-room unlock flag in PlayerPrefs at start, then draws an IMGUI menu with a back
 * button and a button for each unlocked room, each loading a fixed scene index.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public bool unlockAllLevels;

	public int numberOfRooms = 2;

	public GUISkin terrorskin;

	// Use this for initialization
	void Start () 
	{

		int toUnlock = 0;
		// Every room flag is written as 1 when unlockAllLevels is set, and as 0 otherwise.
		if(unlockAllLevels)toUnlock=1;
		
		for(int i=0;i<numberOfRooms;i++)
		{
			// Outside the editor, existing keys are left alone so saved progress survives. In the
			// editor, every flag is rewritten on each start.
			if (!Application.isEditor) {
				if(PlayerPrefs.HasKey("Room "+(i+1).ToString()))continue;
			}

			PlayerPrefs.SetInt("Room "+(i+1).ToString(),toUnlock);
		}
		// Room 1 is forced open after the loop, even when numberOfRooms is 0.
		PlayerPrefs.SetInt ("Room 1",1);
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	void OnGUI()
	{
		GUI.skin = terrorskin;
		
		// Start drawing the menu.
		GUI.BeginGroup(new Rect((Screen.width/8), (Screen.height/8), Screen.width * 3/4, Screen.height * 3/4 ));
		
		
		GUILayout.BeginArea(new Rect(0, 0, Screen.width * 3/4, Screen.height * 5/8));
		if (GUILayout.Button("Back to Menu"))
		{
			Application.LoadLevel(0);
		}

		for(int i=0; i<numberOfRooms; i++)
		{
			if (PlayerPrefs.GetInt("Room "+(i+1).ToString()) == 1)
			{
				// Only indices 0 and 1 get buttons: Room 1 loads scene 5 and Room 2 loads scene 4.
				// Higher rooms draw nothing even when unlocked.
				if (i == 0 && GUILayout.Button("Room 1"))
				{
					Application.LoadLevel(5);
				}
				if (i == 1 && GUILayout.Button("Room 2"))
				{
					Application.LoadLevel(4);
				}
			}
		}
		GUILayout.EndArea();
		
		
		// End both groups we began earlier.
		GUI.EndGroup();
	}



}
