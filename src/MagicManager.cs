/*
 * Holds a pending spell chosen by Cure or Sabotage and casts it at the next Touched position,
 * spending Magic from PlayerPrefs; the choice lapses after 5 s through Cancel.
 */
using UnityEngine;

public class MagicManager : MonoBehaviour {

	public GameObject cure;
	
	public GameObject sabotage;
	private RaycastHit hit;
	
	public GameObject text;
	
	private bool iscure;
	private bool issabotage;
	void Start () {
	
	}
	
	void Cancel()
	{
		
		iscure = false;
		issabotage = false;
		
		text.SetActive(false);
	}
	
	public void Touched(Vector3 pos)
	{
		if(iscure == true)
		{
	
		Instantiate(cure,pos,Quaternion.identity);
		
		
		PlayerPrefs.SetInt("Magic",PlayerPrefs.GetInt("Magic")-1);
		
		iscure = false;
		text.SetActive(false);
		
		
		}
		else if(issabotage == true)
		{
		Instantiate(sabotage,pos,Quaternion.identity);
		
		
		// Sabotage costs 4 Magic; cure costs 1.
		PlayerPrefs.SetInt("Magic",PlayerPrefs.GetInt("Magic")-4);
		
		issabotage = false;
		text.SetActive(false);
		}
	}
	
	public void Cure()
	{
	
	
	
		iscure = true;
		// The two modes exclude each other.
		issabotage = false;
		
		// Restarting the timer gives each new selection a full 5 s.
		CancelInvoke("Cancel");
		Invoke("Cancel",5f);
	
	}
	
	
	public void Sabotage()
	{
	
		issabotage = true;
		iscure = false;
		CancelInvoke("Cancel");
		Invoke("Cancel",5f);
	
	
	}
	
	
	
}
