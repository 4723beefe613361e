using UnityEngine;

/// <summary>
/// Empty behaviour, attached only as a marker or placeholder.
/// </summary>
public class spt_firework : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		
	
	}
}
