/*
 * Each call moves the quality level one step and antiAliasing by one the same way.
 */
using UnityEngine;

public class Quality : MonoBehaviour {

	public void IncreaseQuality()
	{
	
		
		
		QualitySettings.IncreaseLevel();
		
		QualitySettings.antiAliasing += 1;
	
	}
	public void DecreaseQuality()
	{
		QualitySettings.DecreaseLevel();
		
			QualitySettings.antiAliasing -= 1;
	}

}
