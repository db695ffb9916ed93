using UnityEngine;

public class LightningPool : MonoBehaviour {


    /// <summary>
    /// Unity creates components itself, so this constructor does nothing and takes no arguments.
    /// </summary>
    public LightningPool()
    {
       
    }

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        
    }
}
