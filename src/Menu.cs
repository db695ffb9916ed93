/*
 * Runs the main menu: IMGUI buttons that play a click sound and load scenes, a flickering glow
 * over the background, and a clickable night-light switch that swaps the background texture and
 * sets an FMOD parameter. Awake reads LastPlayedLevel to choose between Start and Continue, and
 * Start sizes the background and begins the flicker loop. Update fades the glow and watches the
 * switch, and OnGUI draws one of two button layouts picked by originalUI. All buttons are hidden
 * while OptionsManagerOld.instance.displayOptions is true, which the Options button sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class Menu : MonoBehaviour 
{

	public GUITexture MainMenu;
	public GUITexture MainMenuGlow;
	
	public Texture creepyTexture;
	
	public GUISkin terrorskin;

	public Font titleFont;

	public string versionNumber = "0.2.1";

	/// <summary>
	/// A screen-proportional rectangle set in Start and hit-tested in Update.
	/// </summary>
	private Rect nightLightSwitch;
	private bool nightLightOff = false;
	private FMOD_StudioEventEmitter fmodController;
	
	/// <summary>
	/// Seconds per glow step. It is both the Invoke delay in Flicker and the Lerp divisor in
	/// Update, so each fade finishes just as the next one begins.
	/// </summary>
	private float flickerRate = 0.2f;
	/// <summary>
	/// Set in Start from the background inset. OnGUI declares a local of the same name, which hides
	/// this field there.
	/// </summary>
	private float scaleFactor;
	private float timeOffset;
	private float oldBrightness;
	private float newBrightness;
	/// <summary>
	/// The background texture captured in Start, so turning the night light back on can restore it
	/// after creepyTexture.
	/// </summary>
	private Texture normalTexture;

    private string startOrContinue = "Start";

    private int lastPlayedLevel;

    public bool originalUI;

    private AudioSource audioSource;

    void Awake()
    {
        // On first run, the key is stored as 0 and lastPlayedLevel keeps its default 0, so the
        // label stays "Start".
        if (!PlayerPrefs.HasKey("LastPlayedLevel"))
        {
            PlayerPrefs.SetInt("LastPlayedLevel", 0);
        }
        else
        {
            lastPlayedLevel = PlayerPrefs.GetInt("LastPlayedLevel");
            // A stored 0 is treated the same as never having played.
            if (lastPlayedLevel != 0) 
            {
                startOrContinue = "Continue";
            }
        }
        Debug.Log("Last played: " + lastPlayedLevel);
    }


	void OnGUI()
	{
		GUI.skin = terrorskin;

        if (originalUI)
        {
            // Larger of the width and height ratios to 780x585, e.g. 1560x900 gives max(2, 1.54) =
            // 2. It only offsets the version label, 40 scaled pixels below the title.
            var scaleFactor = Mathf.Max(Screen.width / 780.0f, Screen.height / 585.0f);
            if (!OptionsManagerOld.instance.displayOptions)
            {
                // The shared skin's font size is changed for individual buttons below, so it is
                // saved here and restored after the last button.
                int old = terrorskin.button.fontSize;

                if (GUI.Button(
                        new Rect(Screen.width * .52f, Screen.height * .72f, Screen.width * .3f, Screen.height * .12f),
                        "Room Select"))
                {
                    // Click volume is master times effects volume, e.g. 0.8 * 0.5 = 0.4.
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = false;
                    Application.LoadLevel(2);
                }
                // The Start/Continue button uses a font one tenth of the screen height, e.g. 108
                // at 1080 pixels.
                terrorskin.button.fontSize = Mathf.RoundToInt(Screen.height*1/10f);
                if (GUI.Button(
                        new Rect(Screen.width * .52f, Screen.height * .55f, Screen.width * .3f, Screen.height * .17f),
                        startOrContinue))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = false;

                    // The target scene index is lastPlayedLevel + 3. With 0 this gives 3, which is
                    // below 5, so scene 3 loads directly. With 2 it gives 5, so the index goes to
                    // towerSelector through PlayerPrefs, saved before the scene loads.
                    if (lastPlayedLevel + 3 >= 5)
                    {
                        PlayerPrefs.SetString("CameFrom", "Other");
                        PlayerPrefs.SetInt("IntLevelWanted", lastPlayedLevel + 3);
                        PlayerPrefs.Save();
                        Application.LoadLevel("towerSelector");
                    }
                    else
                    {
                        Application.LoadLevel(lastPlayedLevel + 3);
                    }
                }
                // Options and Credits use 0.9/20 of the height, e.g. 48.6 at 1080, which rounds to
                // 49.
                terrorskin.button.fontSize = Mathf.RoundToInt(Screen.height*.9f/20);

                if (GUI.Button(new Rect(Screen.width * .52f, Screen.height * .84f, Screen.width * .15f, Screen.height*.12f), "Options"))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = true;
                }
                if (GUI.Button(new Rect(Screen.width * .67f, Screen.height * .84f, Screen.width * .15f, Screen.height*.12f), "Credits"))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = false;
                    Application.LoadLevel(1);
                }
                
                terrorskin.button.fontSize = old;

                // The title style is built on every OnGUI call from titleFont, in white, at one
                // sixteenth of the screen height.
                GUIStyle titleLook = new GUIStyle();
                titleLook.font = titleFont;
                titleLook.fontSize = (int)(Screen.height / 16.0f);
                titleLook.normal.textColor = Color.white;
                GUI.Label(new Rect(Screen.height*.07f, Screen.height*.8f, Screen.width*.5f, Screen.height*.2f), "Midnight Terrors",titleLook);

                // The version label reuses the title style at one thirty-eighth of the screen
                // height.
                titleLook.fontSize = (int)(Screen.height / 38.0f);
                GUI.Label(new Rect(Screen.height * .07f, Screen.height * .8f + scaleFactor * 40, Screen.width * .5f, Screen.height * .2f), versionNumber, titleLook);
            }
        }
        else
        {
            // Same logic as the layout above but with other positions, plus a Store button and a
            // larger title.
            var scaleFactor = Mathf.Max(Screen.width / 780.0f, Screen.height / 585.0f);
            if (!OptionsManagerOld.instance.displayOptions)
            {
                int old = terrorskin.button.fontSize;

                if (GUI.Button(
                        new Rect(Screen.width * .64f, Screen.height * .68f, Screen.width * .3f, Screen.height * .12f),
                        "Room Select"))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = false;
                    Application.LoadLevel(2);
                }
                terrorskin.button.fontSize = Mathf.RoundToInt(Screen.height*1/10f);
                if (GUI.Button(
                        new Rect(Screen.width * .33f, Screen.height * .720f, Screen.width * .3f, Screen.height * .17f),
                        startOrContinue))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = false;

                    if (lastPlayedLevel + 3 >= 5)
                    {
                        PlayerPrefs.SetString("CameFrom", "Other");
                        PlayerPrefs.SetInt("IntLevelWanted", lastPlayedLevel + 3);
                        PlayerPrefs.Save();
                        Application.LoadLevel("towerSelector");
                    }
                    else
                    {
                        Application.LoadLevel(lastPlayedLevel + 3);
                    }
                }
                terrorskin.button.fontSize = Mathf.RoundToInt(Screen.height*.9f/20);

                if (GUI.Button(new Rect(Screen.width * .64f, Screen.height * .8f, Screen.width * .15f, Screen.height*.12f), "Options"))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = true;
                }
                if (GUI.Button(new Rect(Screen.width * .792f, Screen.height * .8f, Screen.width * .15f, Screen.height*.12f), "Credits"))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                         OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
                    OptionsManagerOld.instance.displayOptions = false;
                    Application.LoadLevel(1);
                }
                // Store increments a local open counter, sends it to the Mixpanel people profile
                // for this distinct ID, creates both purchase totals at 0 if absent, saves, and
                // loads scene 17.
                if (GUI.Button(new Rect(Screen.width * .405f, Screen.height * .89f, Screen.width * .15f, Screen.height * .11f), "Store"))
                {
                    audioSource.volume = OptionsManagerOld.instance.masterVolume *
                                        OptionsManagerOld.instance.effectsVolume;
                    audioSource.Play();
					OptionsManagerOld.instance.displayOptions = false;
					// GetInt returns 0 for a missing key, so the first press stores 1.
					PlayerPrefs.SetInt ("Store Counter", PlayerPrefs.GetInt ("Store Counter") + 1);
					PlayerPrefs.Save ();
					string userID = Mixpanel.DistinctID;
					Dictionary<string,object> Parameters = new Dictionary<string, object>();
					Parameters.Add ("Store Opened Counter", PlayerPrefs.GetInt ("Store Counter"));
					Mixpanel.SendPeople (userID, Parameters);
					// The totals are set only when missing, so existing counts are kept.
					if (!PlayerPrefs.HasKey ("totalPowerupsPurchased")) 
					{
						PlayerPrefs.SetInt ("totalPowerupsPurchased", 0);
					}
					if (!PlayerPrefs.HasKey ("totalGoldPurchases")) 
					{
						PlayerPrefs.SetInt ("totalGoldPurchases", 0);
					}
					PlayerPrefs.Save ();
                    Application.LoadLevel(17);
                }
                
                terrorskin.button.fontSize = old;

                GUIStyle titleLook = new GUIStyle();
                titleLook.font = titleFont;
                // The title here is one twelfth of the screen height, larger than in the original
                // layout.
                titleLook.fontSize = (int)(Screen.height / 12.0f);
                titleLook.normal.textColor = Color.white;
                GUI.Label(new Rect(Screen.height*.68f, Screen.height*.56f, Screen.width*.8f, Screen.height*.6f), "Midnight Terrors",titleLook);

                titleLook.fontSize = (int)(Screen.height / 38.0f);
                GUI.Label(new Rect(Screen.height * .68f, Screen.height * .58f + scaleFactor * 40, Screen.width * .5f, Screen.height * .2f), versionNumber, titleLook);
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
        // Captured before any texture swap so the original can be restored.
        normalTexture = MainMenu.texture;

        audioSource = GetComponent<AudioSource>();

        // The border is 0.5% of the screen height; horizontal padding is five times that. At 1080
        // pixels, RoundToInt(5.4) = 5 gives 25 left and right and 5 top and bottom.
        int border = Mathf.RoundToInt(Screen.height * 0.005f);
        terrorskin.button.padding = new RectOffset(border * 5, border * 5, border, border);

        // The skin's default button font size, which OnGUI restores after each resized button.
        terrorskin.button.fontSize = (int)(Screen.height / 16.0f);

        // Camera.main must carry an FMOD_StudioEventEmitter; Update uses it for the Lights
        // parameter.
        fmodController = Camera.main.GetComponent<FMOD_StudioEventEmitter>();
		
		// The larger ratio makes the background cover the whole screen and crop the longer side. A
		// 780x585 inset on 1920x1080 gives max(2.46, 1.85) = 2.46, or 1920x1440.
		scaleFactor = Mathf.Max(Screen.width / MainMenu.pixelInset.width, Screen.height / MainMenu.pixelInset.height);
		
		// The inset is later offset by minus half its size, which centres the image on its anchor.
		var width = MainMenu.pixelInset.width * scaleFactor;
		var height = MainMenu.pixelInset.height * scaleFactor;
		
		//Set the background pixel inset to match the screen height and width
		MainMenu.pixelInset = new Rect(-width/2, -height/2, width, height);
		
		//Set the nightLight Glow to match the pixelInset for the background
		MainMenuGlow.pixelInset = MainMenu.pixelInset;
		
		//Set the nightLightSwitch to be in approximately the same location as the physical one in the background image
		nightLightSwitch = new Rect(Screen.width * .84f, Screen.height * .6f, Screen.width * .062f, Screen.height * .083f);
		
		// Starts the self-rescheduling flicker loop that sets the first brightness target.
		Flicker ();
    }
	
	// Update is called once per frame
	void Update()
	{
		//Determine how much glow should surround the light switch
		MainMenuGlow.color = new Color(0.5f, 0.5f, 0.5f, Mathf.Lerp(oldBrightness, newBrightness, (Time.time - timeOffset)/flickerRate));
		//Turn on / off the glow if the user clicks the lightswitch
		
		if(UniversalInput.press && UniversalInput.inRect(nightLightSwitch) && !OptionsManagerOld.instance.displayOptions)
		{
			// Each press flips the glow and the state together. The first press turns the light
			// off.
			MainMenuGlow.enabled = !MainMenuGlow.enabled;
			nightLightOff = !nightLightOff;

			if(nightLightOff)
			{
				// Lights is set to 1 while the night light is off and to 0 while it is on.
				fmodController.getParameter("Lights").setValue(1);
				MainMenu.texture = creepyTexture;
			}
			else
			{
				fmodController.getParameter("Lights").setValue(0);
				MainMenu.texture = normalTexture;
			}
			
			// Awarded on every toggle, in both directions.
			AchievementsManager.Award(AchievementsManager.BedtimeCasey);
		}
	}
	
	/// <summary>
	/// Flicker this instance.
	/// </summary>
	void Flicker()
	{
		// Marks the start of the fade used in Update. There t = (Time.time - timeOffset) /
		// flickerRate rises from 0 to 1 over 0.2 s, so 0.1 s in gives the midpoint. Lerp clamps t,
		// so a late step holds at newBrightness.
		timeOffset = Time.time;
		oldBrightness = newBrightness;
		// Random.value lies between 0 and 1 and becomes the next glow alpha target.
		newBrightness = Random.value;
		
		// Invoke finds the method by its string name, so the string must match this method's name
		// for the loop to continue.
		Invoke ("Flicker", flickerRate);
	}
}
