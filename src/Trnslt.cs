/*
 * Toggles up to eight button transforms between off-screen at x -500 and x 0, pausing time while
 * they are shown. trnsl flips the up and down flags, close forces the hidden state, and
 * FixedUpdate moves the buttons to match the flags. Update ties whether camscript is enabled to
 * the time scale.
 */
using UnityEngine;

public class Trnslt : MonoBehaviour {

public Transform[] buttons;
public Cam camscript;
private bool down;
private bool up = true;

void Update(){
    // Only the exact scales 0 and 1 change camscript; any other value leaves it as it was.
    if(Time.timeScale == 0){
	camscript.enabled = false;}
    else if(Time.timeScale == 1){
	camscript.enabled = true;}
}

void FixedUpdate (){
 
// The null checks let slots be empty, but buttons must still hold at least eight entries.
if(up){
 if(buttons[0] != null){
 buttons[0].position = new Vector2(-500, buttons[0].position.y);}
 if(buttons[1] != null){
 buttons[1].position = new Vector2(-500, buttons[1].position.y);}
 if(buttons[2] != null){
 buttons[2].position = new Vector2(-500, buttons[2].position.y);}
 if(buttons[3] != null){
 buttons[3].position = new Vector2(-500, buttons[3].position.y);}
 if(buttons[4] != null){
 buttons[4].position = new Vector2(-500, buttons[4].position.y);}
 if(buttons[5] != null){
 buttons[5].position = new Vector2(-500, buttons[5].position.y);}
 if(buttons[6] != null){
 buttons[6].position = new Vector2(-500, buttons[6].position.y);}
 if(buttons[7] != null){
 buttons[7].position = new Vector2(-500, buttons[7].position.y);}  
}

if(down){
 if(buttons[0] != null){
 buttons[0].position = new Vector2(0, buttons[0].position.y);}
 if(buttons[1] != null){
 buttons[1].position = new Vector2(0, buttons[1].position.y);}
 if(buttons[2] != null){
 buttons[2].position = new Vector2(0, buttons[2].position.y);}
 if(buttons[3] != null){
 buttons[3].position = new Vector2(0, buttons[3].position.y);}
 if(buttons[4] != null){
 buttons[4].position = new Vector2(0, buttons[4].position.y);}
 if(buttons[5] != null){
 buttons[5].position = new Vector2(0, buttons[5].position.y);}
 if(buttons[6] != null){
 buttons[6].position = new Vector2(0, buttons[6].position.y);}
 if(buttons[7] != null){
 buttons[7].position = new Vector2(0, buttons[7].position.y);}  
 // Once the scale is 0, FixedUpdate stops running, so the buttons stay at x 0 until time resumes
 // and the up branch moves them back.
 Time.timeScale = 0;
}

}

public void trnsl(){
if(up){
 camscript.enabled = false;
 up = false; 
 down = true;
}else if(!up){
 up = true; 
 down = false;
 // Restoring the scale lets FixedUpdate run again and move the buttons off-screen.
 Time.timeScale = 1;
}
}

public void close(){
 up = true; 
 down = false;
 Time.timeScale = 1;
}

}
