/*
 * Opens one of three external social pages in the system browser for each public method, for
 * buttons to call.
 */
using UnityEngine;

public class URLS : MonoBehaviour 
 {	
	public void Twitter ()
	{
		Application.OpenURL("https://twitter.com/ExampleStudio");
	}	
	public void VK ()
	{
		Application.OpenURL("https://vk.com/examplestudio");
	}	
	public void Facebook ()
	{
		Application.OpenURL("https://www.facebook.com/pages/Example-Studio/1000000000000");
	}
}
