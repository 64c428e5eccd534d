using UnityEngine;

public class Greetings : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Hides this greeting whenever isTut is nonzero.
		if(PlayerPrefs.GetInt("isTut") !=0)
		{
		gameObject.SetActive(false);
		}
	
	}
}
