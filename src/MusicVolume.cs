using UnityEngine;
using UnityEngine.UI;

public class MusicVolume : MonoBehaviour {

	AudioSource music;
	
	
	void Start () {
	
		music = GetComponent<AudioSource>();

	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	music.volume = PlayerPrefs.GetFloat("MusicVolume");
	}
}
