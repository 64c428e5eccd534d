/*
 * Activation spends 2 Slot4 and 1 Slot2 to arm the spell; the next left click on an Ally collider
 * other than Castle or Worker sends it Colossus and disarms the spell.
 */
using UnityEngine;

public class FireStorm : MonoBehaviour {


	private bool isActive;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(Input.GetMouseButtonDown(0))
	{
		RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast (ray, out hit))
			{
				// Clicks that hit anything else leave the spell armed.
				if(isActive == true && hit.collider.tag == "Ally")
				{
				
				if(hit.collider.name != "Castle")
				{
				if(hit.collider.name != "Worker")
				{
				
				isActive = false;
				
				hit.collider.SendMessage("Colossus");
				}
				}
				
				
				
				}
			}
	}
	}
	
	public void Activation()
	{
		if(PlayerPrefs.GetInt("Slot4") >= 2)
		{
			if(PlayerPrefs.GetInt("Slot2") >= 1)
			{
			
			isActive = true;
			
			PlayerPrefs.SetInt("Slot4",PlayerPrefs.GetInt("Slot4")-2);
			
			PlayerPrefs.SetInt("Slot2",PlayerPrefs.GetInt("Slot2")-1);
			}
		}
	
	}
	
}
