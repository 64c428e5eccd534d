/*
 * Copies the saved SoundVolume onto the AudioSource every frame, so volume changes apply live; no
 * saved value gives 0.
 */
using UnityEngine;

public class SetSound : MonoBehaviour {

private AudioSource audio;

void Start () {
	audio = GetComponent<AudioSource>();
}

void Update () {
	audio.volume = PlayerPrefs.GetFloat("SoundVolume");
}

}
