/*
 * Each click adds one Sorcery and removes the object; when the count reaches 4, it becomes one
 * Magic and Sorcery resets to 0.
 */
using UnityEngine;

public class Soulcollect : MonoBehaviour {

void OnMouseDown () {
	PlayerPrefs.SetInt("Sorcery", 
			PlayerPrefs.GetInt("Sorcery") + 1);
	if(PlayerPrefs.GetInt("Sorcery") == 4){
		PlayerPrefs.SetInt("Magic", 
				PlayerPrefs.GetInt("Magic") + 1);
		PlayerPrefs.SetInt("Sorcery", 0);
	}
	Destroy(gameObject);
}
}
