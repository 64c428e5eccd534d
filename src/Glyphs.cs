using UnityEngine;
using UnityEngine.UI;

public class Glyphs : MonoBehaviour {



public string slot;
private Text txt;


	// Use this for initialization
	void Start () {
	
	txt = GetComponent<Text>();
	
	}
	
	// Update is called once per frame
	void Update () {

	// Reads the PlayerPrefs integer named by slot every frame, so the text follows spending right
	// away.
	txt.text = PlayerPrefs.GetInt(slot).ToString();
		
	}
}
