/*
 * Holds static lookup tables that turn a level number into a level name, and a level name into the
 * ordered list of tower names a player may place there. Awake builds one list per level, each
 * repeating the towers of the level before it and sometimes adding one, then fills both
 * dictionaries. The two getters read the shared static tables, so they work only after some
 * instance's Awake has run, and each later Awake replaces the tables for every caller. Level
 * numbers run from 6 to 33, and both tables use the same 28 level names.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// will manage what towers are available at what level
/// </summary>
public class LevelInfoTS : MonoBehaviour
{
    /// <summary>
    /// maps interger to level name for lvl order
    /// </summary>
    private static Dictionary<int, string> LevelInts;

	/// <summary>
	/// maps level name to an array of strings (names of towers)
	/// </summary>
	private static Dictionary<string, List<string>> AvailableTowers;
    

	/// <summary>
	/// Per-level tower lists filled in Awake; AvailableTowers stores references to these same list
	/// objects, not copies.
	/// </summary>
	private List<string> BT;
	private List<string> BN1;
	private List<string> BN2;
	private List<string> BN3;
	private List<string> LN1;
	private List<string> LN2;
	private List<string> LN3;
	private List<string> KN1;
	private List<string> KN2;
	private List<string> KN3;
	private List<string> BTN1;
	private List<string> BTN2;
	private List<string> BTN3;
	private List<string> AN1;
	private List<string> AN2;
	private List<string> AN3;
	private List<string> GN1;
	private List<string> GN2;
	private List<string> GN3;
	private List<string> SRN1;
	private List<string> SRN2;
	private List<string> SRN3;
	private List<string> SN1;
	private List<string> SN2;
	private List<string> SN3;
	private List<string> LAN1;
	private List<string> LAN2;
	private List<string> LAN3;

	private int numLevels= 25;
	// Use this for initialization
	void Awake()
	{
		//list of all tower options
		BT = new List<string> (); BT.Add ("Soldier");

		// Each list starts with the towers of the previous level in the same order, so tower sets
		// only grow along the level order: BN1 and BN2 hold 2 towers and BN3 adds Teddy as the
		// third.
		BN1 = new List<string> (); BN1.Add ("Soldier"); BN1.Add ("Penguin");
		BN2 = new List<string> (); BN2.Add ("Soldier"); BN2.Add ("Penguin");
		BN3 = new List<string> (); BN3.Add ("Soldier"); BN3.Add ("Penguin"); BN3.Add ("Teddy");

		LN1 = new List<string> (); LN1.Add ("Soldier"); LN1.Add ("Penguin");LN1.Add ("Teddy"); LN1.Add ("Blocks");
		LN2 = new List<string> (); LN2.Add ("Soldier"); LN2.Add ("Penguin"); LN2.Add ("Teddy"); LN2.Add ("Blocks");
		LN3 = new List<string> (); LN3.Add ("Soldier"); LN3.Add ("Penguin"); LN3.Add ("Teddy"); LN3.Add ("Blocks");
		// LN3 is the first list with Firetruck, the fifth tower.
		LN3.Add ("Firetruck");

		KN1 = new List<string> (); KN1.Add ("Soldier"); KN1.Add ("Penguin"); KN1.Add ("Teddy"); KN1.Add ("Blocks");
		KN1.Add ("Firetruck");
		KN2 = new List<string> (); KN2.Add ("Soldier"); KN2.Add ("Penguin"); KN2.Add ("Teddy"); KN2.Add ("Blocks");
		// KN2 adds Robot, giving 6 towers, and KN3 keeps the same 6.
		KN2.Add ("Firetruck");KN2.Add ("Robot");
		KN3 = new List<string> (); KN3.Add ("Soldier"); KN3.Add ("Penguin"); KN3.Add ("Teddy"); KN3.Add ("Blocks");
		KN3.Add ("Firetruck");KN3.Add ("Robot");

		BTN1 = new List<string> (); BTN1.Add ("Soldier"); BTN1.Add ("Penguin"); BTN1.Add ("Teddy"); BTN1.Add ("Blocks");
		// All three Basement lists hold the same 7 towers, ending with Unicorn.
		BTN1.Add ("Firetruck");BTN1.Add ("Robot");BTN1.Add ("Unicorn");
		BTN2 = new List<string> (); BTN2.Add ("Soldier"); BTN2.Add ("Penguin"); BTN2.Add ("Teddy"); BTN2.Add ("Blocks");
		BTN2.Add ("Firetruck");BTN2.Add ("Robot");BTN2.Add ("Unicorn");
		BTN3 = new List<string> (); BTN3.Add ("Soldier"); BTN3.Add ("Penguin"); BTN3.Add ("Teddy"); BTN3.Add ("Blocks");
		BTN3.Add ("Firetruck");BTN3.Add ("Robot");BTN3.Add ("Unicorn");

		AN1 = new List<string> (); AN1.Add ("Soldier"); AN1.Add ("Penguin"); AN1.Add ("Teddy"); AN1.Add ("Blocks");
		// "Light House" is stored with a space; any lookup by tower name has to match it exactly.
		// Each attic list holds 8 towers.
		AN1.Add ("Firetruck");AN1.Add ("Robot");AN1.Add ("Unicorn");AN1.Add("Light House");
		AN2 = new List<string> (); AN2.Add ("Soldier"); AN2.Add ("Penguin"); AN2.Add ("Teddy"); AN2.Add ("Blocks");
		AN2.Add ("Firetruck");AN2.Add ("Robot");AN2.Add ("Unicorn");AN2.Add("Light House");
		AN3 = new List<string> (); AN3.Add ("Soldier"); AN3.Add ("Penguin"); AN3.Add ("Teddy"); AN3.Add ("Blocks");
		AN3.Add ("Firetruck");AN3.Add ("Robot");AN3.Add ("Unicorn");AN3.Add("Light House");

		GN1 = new List<string> (); GN1.Add ("Soldier"); GN1.Add ("Penguin"); GN1.Add ("Teddy"); GN1.Add ("Blocks");
		// Helicopter makes 9 towers, the largest set in this table.
		GN1.Add ("Firetruck");GN1.Add ("Robot");GN1.Add ("Unicorn");GN1.Add("Light House");GN1.Add ("Helicopter");
		GN2 = new List<string> (); GN2.Add ("Soldier"); GN2.Add ("Penguin"); GN2.Add ("Teddy"); GN2.Add ("Blocks");
		GN2.Add ("Firetruck");GN2.Add ("Robot");GN2.Add ("Unicorn");GN2.Add("Light House");GN2.Add ("Helicopter");
		GN3 = new List<string> (); GN3.Add ("Soldier"); GN3.Add ("Penguin"); GN3.Add ("Teddy"); GN3.Add ("Blocks");
		GN3.Add ("Firetruck");GN3.Add ("Robot");GN3.Add ("Unicorn");GN3.Add("Light House");GN3.Add ("Helicopter");

		SRN1 = new List<string> (); SRN1.Add ("Soldier"); SRN1.Add ("Penguin"); SRN1.Add ("Teddy"); SRN1.Add ("Blocks");
		SRN1.Add ("Firetruck");SRN1.Add ("Robot");SRN1.Add ("Unicorn");SRN1.Add("Light House");SRN1.Add ("Helicopter");
		SRN2 = new List<string> (); SRN2.Add ("Soldier"); SRN2.Add ("Penguin"); SRN2.Add ("Teddy"); SRN2.Add ("Blocks");
		SRN2.Add ("Firetruck");SRN2.Add ("Robot");SRN2.Add ("Unicorn");SRN2.Add("Light House");SRN2.Add ("Helicopter");
		SRN3 = new List<string> (); SRN3.Add ("Soldier"); SRN3.Add ("Penguin"); SRN3.Add ("Teddy"); SRN3.Add ("Blocks");
		SRN3.Add ("Firetruck");SRN3.Add ("Robot");SRN3.Add ("Unicorn");SRN3.Add("Light House");SRN3.Add ("Helicopter");

		SN1 = new List<string> (); SN1.Add ("Soldier"); SN1.Add ("Penguin"); SN1.Add ("Teddy"); SN1.Add ("Blocks");
		SN1.Add ("Firetruck");SN1.Add ("Robot");SN1.Add ("Unicorn");SN1.Add("Light House");SN1.Add ("Helicopter");
		SN2 = new List<string> (); SN2.Add ("Soldier"); SN2.Add ("Penguin"); SN2.Add ("Teddy"); SN2.Add ("Blocks");
		SN2.Add ("Firetruck");SN2.Add ("Robot");SN2.Add ("Unicorn");SN2.Add("Light House");SN2.Add ("Helicopter");
		SN3 = new List<string> (); SN3.Add ("Soldier"); SN3.Add ("Penguin"); SN3.Add ("Teddy"); SN3.Add ("Blocks");
		SN3.Add ("Firetruck");SN3.Add ("Robot");SN3.Add ("Unicorn");SN3.Add("Light House");SN3.Add ("Helicopter");

		LAN1 = new List<string> (); LAN1.Add ("Soldier"); LAN1.Add ("Penguin"); LAN1.Add ("Teddy"); LAN1.Add ("Blocks");
		LAN1.Add ("Firetruck");LAN1.Add ("Robot");LAN1.Add ("Unicorn");LAN1.Add("Light House");LAN1.Add ("Helicopter");
		LAN2 = new List<string> (); LAN2.Add ("Soldier"); LAN2.Add ("Penguin"); LAN2.Add ("Teddy"); LAN2.Add ("Blocks");
		LAN2.Add ("Firetruck");LAN2.Add ("Robot");LAN2.Add ("Unicorn");LAN2.Add("Light House");LAN2.Add ("Helicopter");
		LAN3 = new List<string> (); LAN3.Add ("Soldier"); LAN3.Add ("Penguin"); LAN3.Add ("Teddy"); LAN3.Add ("Blocks");
		LAN3.Add ("Firetruck");LAN3.Add ("Robot");LAN3.Add ("Unicorn");LAN3.Add("Light House");LAN3.Add ("Helicopter");

		// The dictionary is recreated on every Awake, so Add never meets a key left over from an
		// earlier run. A duplicate key inside this block would make Add throw ArgumentException,
		// and the rest of Awake, including LevelInts, would not be filled.
		AvailableTowers = new Dictionary<string, List<string>> ();
		// The tutorial offers only the Soldier tower.
		AvailableTowers.Add ("BedroomTutorial", BT);

		AvailableTowers.Add ("BedroomNight1", BN1);
		AvailableTowers.Add ("BedroomNight2", BN2);
		AvailableTowers.Add ("BedroomNight3", BN3);

		AvailableTowers.Add ("LivingRoom1", LN1);
		AvailableTowers.Add ("LivingRoom2", LN2);
		AvailableTowers.Add ("LivingRoom3", LN3);

		AvailableTowers.Add ("Kitchen1", KN1);
		AvailableTowers.Add ("Kitchen2", KN2);
		AvailableTowers.Add ("Kitchen3", KN3);

		AvailableTowers.Add ("Basement1", BTN1);
		AvailableTowers.Add ("Basement2", BTN2);
		AvailableTowers.Add ("Basement3", BTN3);

		// The attic keys are lowercase, and the default string comparison is case-sensitive, so
		// "Attic1" would not be found.
		AvailableTowers.Add ("attic1", AN1);
		AvailableTowers.Add ("attic2", AN2);
		AvailableTowers.Add ("attic3", AN3);
		
		AvailableTowers.Add ("Garage1", GN1);
		AvailableTowers.Add ("Garage2", GN2);
		AvailableTowers.Add ("Garage3", GN3);

		// The SistersRoom, Shed and Lawn keys point at the same GN list objects as Garage. All
		// twelve of these levels therefore offer the same 9 towers, and a change made to GN1 shows
		// up for Garage1, SistersRoom1, Shed1 and Lawn1 at once.
		AvailableTowers.Add ("SistersRoom1", GN1);
		AvailableTowers.Add ("SistersRoom2", GN2);
		AvailableTowers.Add ("SistersRoom3", GN3);

		AvailableTowers.Add ("Shed1", GN1);
		AvailableTowers.Add ("Shed2", GN2);
		AvailableTowers.Add ("Shed3", GN3);

		AvailableTowers.Add ("Lawn1", GN1);
		AvailableTowers.Add ("Lawn2", GN2);
		AvailableTowers.Add ("Lawn3", GN3);



		// Numbering starts at 6. Numbers 0 to 5 and anything above 33 have no entry.
		LevelInts = new Dictionary<int, string> ();

		// Keys are consecutive from here: 6 is the tutorial, 7 to 9 are the BedroomNight levels,
		// and so on in steps of one up to 33 for Lawn3.
		LevelInts.Add (6, "BedroomTutorial");
		LevelInts.Add (7, "BedroomNight1");
		LevelInts.Add (8, "BedroomNight2");
		LevelInts.Add (9, "BedroomNight3");
		LevelInts.Add (10, "LivingRoom1");
		LevelInts.Add (11, "LivingRoom2");
		LevelInts.Add (12, "LivingRoom3");
		LevelInts.Add (13, "Kitchen1");
		LevelInts.Add (14, "Kitchen2");
		LevelInts.Add (15, "Kitchen3");
		LevelInts.Add (16, "Basement1");
		LevelInts.Add (17, "Basement2");
		LevelInts.Add (18, "Basement3");
		LevelInts.Add (19, "attic1");
		LevelInts.Add (20, "attic2");
		LevelInts.Add (21, "attic3");
		LevelInts.Add (22, "Garage1");
		LevelInts.Add (23, "Garage2");
		LevelInts.Add (24, "Garage3");
		LevelInts.Add (25, "SistersRoom1");
		LevelInts.Add (26, "SistersRoom2");
		LevelInts.Add (27, "SistersRoom3");
		LevelInts.Add (28, "Shed1");
		LevelInts.Add (29, "Shed2");
		LevelInts.Add (30, "Shed3");
		LevelInts.Add (31, "Lawn1");
		LevelInts.Add (32, "Lawn2");
		LevelInts.Add (33, "Lawn3");
	}


	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Looks up the list by exact, case-sensitive level name. An unknown name throws
	/// KeyNotFoundException, a null name throws ArgumentNullException, and a call made before any
	/// Awake fails on the null dictionary. The stored list itself is returned, so a caller that
	/// edits it changes every later lookup of that level and of any level sharing the list.
	/// </summary>
	public static List<string> GetAvailableTowers(string LvlName)
	{
		// Debug.Log receives the List object, whose ToString gives its type name rather than the
		// tower names.
		Debug.Log (AvailableTowers [LvlName]);
		return AvailableTowers [LvlName];
	}


	/// <summary>
	/// Maps a level number to its name. For example, 16 gives "Basement1", and passing that name to
	/// GetAvailableTowers returns its 7 towers. A number outside 6 to 33 throws
	/// KeyNotFoundException.
	/// </summary>
	public static string GetLevelName(int n)
	{
		return LevelInts [n];
	}
}
