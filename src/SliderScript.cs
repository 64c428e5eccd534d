/*
 * Starts a Slider at a saved setting and offers handlers that apply and save quality,
 * anti-aliasing, music volume or sound volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderScript : MonoBehaviour {

private Slider sldr;
public bool isAA;
public bool isQuality;
public bool isMusic;
public bool isSound;

void Start () {
	sldr = GetComponent<Slider>();
	// Only the first flag that is set decides the starting value, checked in the order AA,
	// quality, music, sound.
	if(isAA){
	sldr.value = PlayerPrefs.GetInt("AAlvl");}
	else if(isQuality){
	sldr.value = PlayerPrefs.GetInt("Qualitylvl");}	
	else if(isMusic){
	sldr.value = PlayerPrefs.GetFloat("MusicVolume");}
	else if(isSound){
	sldr.value = PlayerPrefs.GetFloat("SoundVolume");}
}

public void ChangeQuality(float qualitylvl){
	// The float is truncated, so 2.7 selects quality level 2.
	QualitySettings.SetQualityLevel((int)qualitylvl);
	PlayerPrefs.SetInt("Qualitylvl", (int)qualitylvl);
}

public void ChangeAA(float aalvl){
	QualitySettings.antiAliasing = (int)aalvl;
	PlayerPrefs.SetInt("AAlvl", (int)aalvl);
}

public void ChangeMusic(float musicvolume){
	PlayerPrefs.SetFloat("MusicVolume", musicvolume);
}

public void ChangeSound(float soundvolume){
	PlayerPrefs.SetFloat("SoundVolume", soundvolume);
}

}
