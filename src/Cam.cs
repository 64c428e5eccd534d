/*
 * Pans the camera sideways while the mouse, or on Android any touch, is in a strip at the left or
 * right screen edge. It then pins the camera to y 0 and z 4, with x clamped to -50..15.
 */
using UnityEngine;

public class Cam : MonoBehaviour {
	float GUIsize;
	public float CamSpeed = 1f;

	void Update () {
		
		// Each strip is 10% of the screen width and covers the middle half of the height; at
		// 1920×1080 the left strip spans x 0–192 and y 270–810.
		GUIsize = Screen.width*0.1f;
		Rect left_rect = new Rect(0,Screen.height/4,GUIsize,Screen.height/2);
		Rect right_rect = new Rect(Screen.width-GUIsize, Screen.height/4,GUIsize,Screen.height/2);
		if (Application.platform != RuntimePlatform.Android) 
		{
			if (left_rect.Contains(Input.mousePosition)) {
				transform.Translate(CamSpeed,0,0);
				GetComponent<Camera>().transform.position = new Vector3(Mathf.Clamp(transform.position.x, -50, 15), 0, 4);
			}
			if (right_rect.Contains(Input.mousePosition)) {
				transform.Translate(-CamSpeed,0,0);
				GetComponent<Camera>().transform.position = new Vector3(Mathf.Clamp(transform.position.x, -50, 15), 0, 4);
			}
		}
		else {

		// Every touch in a strip moves the camera once, so two fingers in one strip move it twice
		// per frame.
		foreach (Touch touch in Input.touches) 
			{
			Vector3 touchpos = touch.position;
			if (left_rect.Contains(touchpos)) {
				transform.Translate(CamSpeed,0,0);
				GetComponent<Camera>().transform.position = new Vector3(Mathf.Clamp(transform.position.x, -50, 15), 0, 4);
			}
			if (right_rect.Contains(touchpos)) {
				transform.Translate(-CamSpeed,0,0);
				GetComponent<Camera>().transform.position = new Vector3(Mathf.Clamp(transform.position.x, -50, 15), 0, 4);
			}
			}


	}
	}
}
