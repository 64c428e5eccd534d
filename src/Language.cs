/*
 * At start shows english when Language is 0 or russian when it is 1; other values leave the text
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour {

	public string english;
	public string russian;
	private Text txt;
	// Use this for initialization
	void Start () {
	
		txt = GetComponent<Text>();
		
		if(PlayerPrefs.GetInt("Language") == 0)
		{
		
		txt.text = english;
		
		}
		
		if(PlayerPrefs.GetInt("Language") == 1)
		{
		
		
		txt.text = russian;
		
		}
		
	}
	

}
