/*
 * restart loads the scene named "Arena", which replaces the current scene.
 */
using UnityEngine;

public class Reload : MonoBehaviour {



public void restart(){
	Application.LoadLevel("Arena");
}

}
