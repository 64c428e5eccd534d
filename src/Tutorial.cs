/*
 * Runs a tutorial of nine one-shot steps: each public step method, on its first call only, pauses
 * time, picks the next header and text for the saved language, and marks its stage done. Update
 * copies the chosen strings into the two Text fields every frame. Tut shows the tutorial canvas
 * when isTut is 0, and otherwise marks every stage done so later step calls do nothing. The last
 * step sets starting stock, saves isTut, messages the warehouse, spawner and castle, and then
 * disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

/// <summary>
/// Each text array needs at least ten entries: index 0 is the opening text, and the steps use 1 to
/// 9.
/// </summary>
public string[] english;
public string[] russian;
public string[] englishheaders;
public string[] russianheaders;
private string curheader;
private string curtxt;
public Text header;
public Text txt;
public MonoBehaviour camscript;
public GameObject castle;
public GameObject btn;
public GameObject TutorialCanvas;
public GameObject spawner;
public GameObject warehouse;
/// <summary>
/// Needs at least nine entries; stages[i] records that the step showing text i+1 has run.
/// </summary>
public bool[] stages;

void Start () {
  // Language 0 picks English and 1 picks Russian; any other value leaves the strings unset.
  if(PlayerPrefs.GetInt("Language") == 0){
  curtxt = english[0];
  curheader = englishheaders[0];}

  else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[0];
  curheader = russianheaders[0];}
}

public void Tut(){
if(PlayerPrefs.GetInt("isTut") == 0){
TutorialCanvas.SetActive(true);
}
else{
// Marking every stage done turns all step methods into no-ops when isTut is set.
stages[0] = true;
stages[1] = true;
stages[2] = true;
stages[3] = true;
stages[4] = true;
stages[5] = true;
stages[6] = true;
stages[7] = true;
stages[8] = true;
camscript.enabled = true;
}
}


public void one(){
if(!stages[0]){
 // Pausing holds the game while the text is read; some steps also disable camscript and show the
 // canvas, and others do not.
 Time.timeScale = 0;
 camscript.enabled = false;

 if(PlayerPrefs.GetInt("Language") == 0){
  curtxt = english[1];
  curheader = englishheaders[1];}

  else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[1];
  curheader = russianheaders[1];}

 // Setting the flag last means a repeat call skips the whole block.
 stages[0] = true;}
}


public void two(){
if(!stages[1]){
 Time.timeScale = 0;

 if(PlayerPrefs.GetInt("Language") == 0){
 curtxt = english[2];
 curheader = englishheaders[2];}

 else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[2];
  curheader = russianheaders[2];}

 stages[1] = true;}
}

public void three(){
if(!stages[2]){
 Time.timeScale = 0;

 if(PlayerPrefs.GetInt("Language") == 0){
 curtxt = english[3];
 curheader = englishheaders[3];}

 else if(PlayerPrefs.GetInt("Language") == 1){
 curtxt = russian[3];
 curheader = russianheaders[3];}

 stages[2] = true;}
}

public void four(){
if(!stages[3]){
 Time.timeScale = 0;
 camscript.enabled = false;
 TutorialCanvas.SetActive(true);

 if(PlayerPrefs.GetInt("Language") == 0){
 curtxt = english[4];
 curheader = englishheaders[4];}

 else if(PlayerPrefs.GetInt("Language") == 1){
 curtxt = russian[4];
 curheader = russianheaders[4];}

 stages[3] = true;}
}

public void five(){
if(!stages[4]){
 Time.timeScale = 0;

 if(PlayerPrefs.GetInt("Language") == 0){
 curtxt = english[5];
 curheader = englishheaders[5];}

 else if(PlayerPrefs.GetInt("Language") == 1){
 curtxt = russian[5];
 curheader = russianheaders[5];}

 stages[4] = true;}
}

public void six(){
if(!stages[5]){
 Time.timeScale = 0;

 if(PlayerPrefs.GetInt("Language") == 0){
  curtxt = english[6];
  curheader = englishheaders[6];}

 else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[6];
  curheader = russianheaders[6];}

 stages[5] = true;}
}

public void seven(){
if(!stages[6]){
 Time.timeScale = 0;
 camscript.enabled = false;
 // Asks the spawner for its tutorial spawn before the text appears.
 spawner.SendMessage("TutorialSpawn");
 TutorialCanvas.SetActive(true);

 if(PlayerPrefs.GetInt("Language") == 0){
  curtxt = english[7];
  curheader = englishheaders[7];}

 else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[7];
  curheader = russianheaders[7];}

 stages[6] = true;}
}

public void eight(){
if(!stages[7]){
 Time.timeScale = 0;
 camscript.enabled = false;	
 TutorialCanvas.SetActive(true);

 if(PlayerPrefs.GetInt("Language") == 0){
  curtxt = english[8];
  curheader = englishheaders[8];}

 else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[8];
  curheader = russianheaders[8];}

 stages[7] = true;}
}

public void nine(){
if(!stages[8]){
 Time.timeScale = 0;
 camscript.enabled = false;
 TutorialCanvas.SetActive(true);

 if(PlayerPrefs.GetInt("Language") == 0){
  curtxt = english[9];
  curheader = englishheaders[9];}

 else if(PlayerPrefs.GetInt("Language") == 1){
  curtxt = russian[9];
  curheader = russianheaders[9];}

 stages[8] = true;
 // Sets fixed starting stock and overwrites any saved values.
 PlayerPrefs.SetInt("Wood", 3);
 PlayerPrefs.SetInt("Stone", 2);
 PlayerPrefs.SetInt("Swords", 2);
 PlayerPrefs.SetInt("Shields", 2);
 PlayerPrefs.SetInt("Bows", 2);
 PlayerPrefs.SetInt("Iron", 2);
 // isTut 1 makes later Tut calls skip the tutorial and makes Timer start at 85.
 PlayerPrefs.SetInt("isTut", 1);
 warehouse.SendMessage("SpawnWorker");
 spawner.SendMessage("Wave0");
 castle.SendMessage("SpawnMinions");
 // Invoke runs on scaled time, so Close fires only after three seconds of unpaused play.
 Invoke("Close", 3);
}
}

void Close(){
 // Disabling the component stops Update, so the Text fields keep their last strings.
 enabled = false;
}

/// <summary>
/// Copying every frame shows a step's new strings as soon as they are chosen, even while paused.
/// </summary>
void Update(){
 txt.text = curtxt;
 header.text = curheader;
}

}
