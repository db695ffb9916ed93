using UnityEngine;

/// <summary>
/// Records earned achievements in PlayerPrefs.
/// </summary>
public class AchievementsManager {

	public const string BedtimeCasey = "BedtimeCasey";

	public static void Award(string id)
	{
		PlayerPrefs.SetInt("Achievement " + id, 1);
		PlayerPrefs.Save();
	}
}
