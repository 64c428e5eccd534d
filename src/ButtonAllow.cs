/*
 * Enables btn each frame only if PlayerPrefs holds enough of res1 and res2, or of all three
 * resources for worker. In castle mode it also needs Castle below 2, the count that Castle.Updrade
 * raises.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAllow : MonoBehaviour {

	public Button btn;
	public string res1;
	public string res2;
	public string res3;
	public int res1c;
	public int res2c;
	public int res3c;
	public bool castle;
	public bool worker;




	private void Update () 
	{
	if(castle)
	{
		if(PlayerPrefs.GetInt(res1)>=res1c && PlayerPrefs.GetInt(res2)>=res2c && PlayerPrefs.GetInt("Castle")<2)
	      {
		  btn.interactable=true;
	      }
	    else
	      {
		   btn.interactable=false;
	      }
	}
	else 
	{
		if(!worker)
		{
			if(PlayerPrefs.GetInt(res1)>=res1c && PlayerPrefs.GetInt(res2)>=res2c)
			  {
			  btn.interactable=true;
			  }
			else
			  {
			   btn.interactable=false;
			  }
		}
	}
	// When castle and worker are both set, only the castle rule above applies.
	if(worker && !castle)
	{
		if(PlayerPrefs.GetInt(res1)>=res1c && PlayerPrefs.GetInt(res2)>=res2c && PlayerPrefs.GetInt(res3)>=res3c)
			  {
			  btn.interactable=true;
			  }
			else
			  {
			   btn.interactable=false;
			  }
	}
	}
}
