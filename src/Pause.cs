using UnityEngine;

public class Pause : MonoBehaviour {
	
	private bool ispressed;
	
	public GameObject pause;
	public GameObject buttons;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// ispressed stops Escape from pausing again; only Unpause resets it.
		if(Input.GetKeyDown(KeyCode.Escape) && ispressed == false)
	{
	
	buttons.SetActive(false);
	pause.SetActive(true);
	ispressed = true;
	Time.timeScale = 0f;
	
	}
	
	}
	
	public void Unpause()
	{
	ispressed = false;
	buttons.SetActive(true);
	pause.SetActive(false);
	Time.timeScale = 1f;
	}
}
