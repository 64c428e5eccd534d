/*
 * Counts down whole seconds and shows them as m:ss; 85 seconds reads 1:25.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

private float timer;
private Text txt;

void Start () {
// A nonzero isTut starts the timer at 85; otherwise it stays 0 until SetTime.
if(PlayerPrefs.GetInt("isTut") == 0){}
else{
timer = 85;
}
txt = GetComponent<Text>();
// This repeating call runs on scaled time, so the countdown stops while the time scale is 0.
InvokeRepeating("count", 1, 1);
}

void count(){
// The count stops at zero and never goes negative.
if(timer > 0){
timer -= 1;}
}

public void SetTime(int backcount){
timer = backcount;
}

void Update(){
int minutes = Mathf.FloorToInt(timer / 60F);
int seconds = Mathf.FloorToInt(timer - minutes * 60);
string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
txt.text = niceTime;
}

}
