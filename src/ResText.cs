/*
 * Colours a Text green when the count saved under res has reached rescount, and red when it is
 * below; a missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResText : MonoBehaviour {

private Text txt;
public int rescount;
public string res;

void Start () {
	txt = GetComponent<Text>();
        if(PlayerPrefs.GetInt(res) >= rescount){
	  txt.color = Color.green;
			}
	else if(PlayerPrefs.GetInt(res) < rescount){
	  txt.color = Color.red;
	}
}
	
/// <summary>
/// upd repeats the Start check, so the colour can follow later changes to the saved count.
/// </summary>
public void upd(){
	if(PlayerPrefs.GetInt(res) >= rescount){
	  txt.color = Color.green;
	}
	else if(PlayerPrefs.GetInt(res) < rescount){
	  txt.color = Color.red;
	}
    }
}
