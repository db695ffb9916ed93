/*
 * Draws a volume screen only while displayOptions is set: master and effects volume each get a
 * label and a slider over 0 to 1, and Back clears the flag, so the next OnGUI draws nothing. Awake
 * stores each new instance in the static field, so it names the latest one created.
 */
using UnityEngine;

/// <summary>
/// The options screen that the menu's Options button opens: master and effects volume, and Back.
/// </summary>
public class OptionsManagerOld : MonoBehaviour {

	public static OptionsManagerOld instance;

	public bool displayOptions;

	public float masterVolume = 1;

	public float effectsVolume = 1;

	void Awake ()
	{
		instance = this;
	}

	void OnGUI ()
	{
		if (!displayOptions) return;

		GUI.Label(new Rect(Screen.width * .3f, Screen.height * .2f, Screen.width * .4f, Screen.height * .05f), "Master Volume");
		masterVolume = GUI.HorizontalSlider(new Rect(Screen.width * .3f, Screen.height * .25f, Screen.width * .4f, Screen.height * .05f), masterVolume, 0, 1);

		GUI.Label(new Rect(Screen.width * .3f, Screen.height * .35f, Screen.width * .4f, Screen.height * .05f), "Effects Volume");
		effectsVolume = GUI.HorizontalSlider(new Rect(Screen.width * .3f, Screen.height * .4f, Screen.width * .4f, Screen.height * .05f), effectsVolume, 0, 1);

		if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .5f, Screen.width * .15f, Screen.height * .1f), "Back"))
		{
			displayOptions = false;
		}
	}
}
