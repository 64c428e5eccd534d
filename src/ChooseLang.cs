/*
 * Saves the chosen language in PlayerPrefs Language (1 or 0), then loads the Arena scene.
 */
using UnityEngine;

public class ChooseLang : MonoBehaviour
{
void Start()
{
}
 public void Russian()
 {
	PlayerPrefs.SetInt("Language", 1);
	Application.LoadLevel("Arena");
 }
 public void English()
 {
	PlayerPrefs.SetInt("Language", 0);
	Application.LoadLevel("Arena");
 }
}
