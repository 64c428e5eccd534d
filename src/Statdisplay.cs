/*
 * Shows the integer saved under pref in its Text, refreshed every frame; a missing key shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statdisplay : MonoBehaviour {

private Text txt;
public string pref;

void Start () {
	txt = GetComponent<Text>();
}

void Update () {
	txt.text = PlayerPrefs.GetInt(pref) + "";
}

}
