/*
 * Time stays frozen from scene start until Begin; Menu reloads Arena, Exit quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 0f;
	}
	
	
	public void Begin()
	{
	Time.timeScale = 1f;
	}
	
	public void Menu()
	{
	Application.LoadLevel("Arena");
	}
	
	public void Exit()
	{
	Application.Quit();
	}
}
