/*
 * Off freezes scaled time by setting the time scale to 0; On restores normal speed.
 */
using UnityEngine;

public class TimeManagement : MonoBehaviour {

public TimeManagement(){
}

public void Off(){
	Time.timeScale = 0;
}

public void On(){
	Time.timeScale = 1;
}

}
