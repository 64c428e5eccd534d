/*
 * Runs a build menu with three categories of building and fourteen fixed lots. A UI call to
 * BuildForge, BuildTower or BuildSawmill stores a prefab in building. It shows that category's
 * buttons for lots not yet built, hides the other categories, and restarts a three-second timer
 * that hides every button through Cancel. A lot button then calls its PlaceN method, which spends
 * Wood and Stone kept in PlayerPrefs, spawns the effect and the stored prefab at that lot's
 * position, and marks the lot built so later Build calls skip its button. A Build call must come
 * before a Place call, since Place spawns and then clears building.
 */
using UnityEngine;

public class BuildingManager : MonoBehaviour
{
	/// <summary>
	/// Button i here is shown only while lot 12+i is unbuilt; smith button i maps to lot 1+i and
	/// mage button i to lot 9+i. The code reaches indices 2, 7 and 2, so these arrays need at least
	/// 3, 8 and 3 entries.
	/// </summary>
	public GameObject[] sawmillbuttons;
	public GameObject[] smithbuttons;
	public GameObject[] magebuttons;
	/// <summary>
	/// Index 0 is stored by BuildForge, 1 by BuildTower and 2 by BuildSawmill.
	/// </summary>
	public GameObject[] buildings;
	/// <summary>
	/// PlaceN reads index N-1 here and in fxpositions, so both need at least 14 entries.
	/// </summary>
	public Vector3[] positions;
	public Vector3[] fxpositions;
	/// <summary>
	/// Prefab stored by the last Build call; each paid placement spawns it and then sets it back to
	/// null.
	/// </summary>
	public GameObject building;
	public GameObject fx;
	 
	/// <summary>
	/// One flag per lot, set only by the matching PlaceN after a paid placement; while a flag is
	/// true, the Build calls leave that lot's button hidden.
	/// </summary>
	private bool built1 = false;
	private bool built2 = false;
	private bool built3 = false;
	private bool built4 = false;
	private bool built5 = false;
	private bool built6 = false;
	private bool built7 = false;
	private bool built8 = false;
	private bool built9 = false;
	private bool built10 = false;
	private bool built11 = false;
	private bool built12 = false;
	private bool built13 = false;
	private bool built14 = false;

	void Start()
	{
	}
	/// <summary>
	/// Hides all fourteen lot buttons; it runs only through Invoke three seconds after a Build
	/// call, so an unused menu closes on its own.
	/// </summary>
	void Cancel()
	{
		sawmillbuttons[0].SetActive(false);
		sawmillbuttons[1].SetActive(false);
		sawmillbuttons[2].SetActive(false);
		
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
		
		magebuttons[0].SetActive(false);
		magebuttons[1].SetActive(false);
		magebuttons[2].SetActive(false);
	}
	/// <summary>
	/// Opens the smith menu for lots 1 to 8; after lots 1 and 3 are built, only six buttons appear.
	/// </summary>
	public void BuildForge()
	{
		building = buildings[0];
		if(!built1)
		{
		smithbuttons[0].SetActive(true);
		}
		if(!built2)
		{
		smithbuttons[1].SetActive(true);
		}
		if(!built3)
		{
		smithbuttons[2].SetActive(true);
		}
		if(!built4)
		{
		smithbuttons[3].SetActive(true);
		}
		if(!built5)
		{
		smithbuttons[4].SetActive(true);
		}
		if(!built6)
		{
		smithbuttons[5].SetActive(true);
		}
		if(!built7)
		{
		smithbuttons[6].SetActive(true);
		}
		if(!built8)
		{
		smithbuttons[7].SetActive(true);
		}
		// Closing the other two menus leaves only buttons from the category whose prefab was just
		// stored in building.
		magebuttons[0].SetActive(false);
		magebuttons[1].SetActive(false);
		magebuttons[2].SetActive(false);
		
		sawmillbuttons[0].SetActive(false);
		sawmillbuttons[1].SetActive(false);
		sawmillbuttons[2].SetActive(false);
		// Dropping any pending Cancel before scheduling a new one restarts the three-second
		// window, so switching menus quickly does not close the new menu early.
		CancelInvoke("Cancel");
		Invoke("Cancel", 3f);
	}
	/// <summary>
	/// Same pattern as BuildForge for the mage lots 9 to 11, using buildings[1].
	/// </summary>
	public void BuildTower()
	{
		building = buildings[1];
		if(!built9)
		{
		magebuttons[0].SetActive(true);
		}
		if(!built10)
		{
		magebuttons[1].SetActive(true);
		}
		if(!built11)
		{
		magebuttons[2].SetActive(true);
		}
		sawmillbuttons[0].SetActive(false);
		sawmillbuttons[1].SetActive(false);
		sawmillbuttons[2].SetActive(false);
		
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
		CancelInvoke("Cancel");
		Invoke("Cancel", 3f);
	}
	/// <summary>
	/// Same pattern for the sawmill lots 12 to 14, using buildings[2].
	/// </summary>
	public void BuildSawmill()
	{
		building = buildings[2];
	
		if(!built12)
		{
			sawmillbuttons[0].SetActive(true);
		}
		if(!built13)
		{
			sawmillbuttons[1].SetActive(true);
		}
		if(!built14)
		{
			sawmillbuttons[2].SetActive(true);
		}
		magebuttons[0].SetActive(false);
		magebuttons[1].SetActive(false);
		magebuttons[2].SetActive(false);
		
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
		CancelInvoke("Cancel");
		Invoke("Cancel", 3f);
	}
	/// <summary>
	/// Places the stored prefab on lot 1 for 4 Wood and 3 Stone; Place2 to Place8 repeat this for
	/// lots 2 to 8 with the next index.
	/// </summary>
	public void Place1()
	{
	// Both stocks are checked before either is spent, so a player with 10 Wood and 2 Stone pays
	// nothing and gets nothing.
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		// With 10 Wood and 5 Stone this leaves 6 Wood and 2 Stone, which then fails the Stone
		// check for every further smith lot until more Stone arrives.
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		// The effect spawns unrotated at its own point from fxpositions, separate from the
		// building's position.
		Instantiate(fx, fxpositions[0], Quaternion.Euler(0,0,0));
		// Forge and tower lots spawn with Euler angles (270, 90, 0); sawmill lots use (270, 180,
		// 0), so they are turned differently around Y.
		Instantiate(building, positions[0], Quaternion.Euler(270,90,0));
		// With building cleared, a further placement needs a new Build call first.
		building = null;
		// Marking the lot keeps BuildForge from offering its button again.
		built1=true;
	  }
		// The smith buttons close whether or not the payment went through; an unbuilt lot's button
		// comes back on the next BuildForge.
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	public void Place2()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[1], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[1], Quaternion.Euler(270,90,0));
		building = null;
		built2=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	public void Place3()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[2], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[2], Quaternion.Euler(270,90,0));
		building = null;
		built3=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	public void Place4()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[3], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[3], Quaternion.Euler(270,90,0));
		building = null;
		built4=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	public void Place5()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[4], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[4], Quaternion.Euler(270,90,0));
		building = null;
		built5=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	public void Place6()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[5], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[5], Quaternion.Euler(270,90,0));
		building = null;
		built6=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	public void Place7()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[6], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[6], Quaternion.Euler(270,90,0));
		building = null;
		built7=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	/// <summary>
	/// Last smith lot, using index 7 in positions, fxpositions and smithbuttons.
	/// </summary>
	public void Place8()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=3)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -3);
		Instantiate(fx, fxpositions[7], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[7], Quaternion.Euler(270,90,0));
		building = null;
		built8=true;
	  }
		smithbuttons[0].SetActive(false);
		smithbuttons[1].SetActive(false);
		smithbuttons[2].SetActive(false);
		smithbuttons[3].SetActive(false);
		smithbuttons[4].SetActive(false);
		smithbuttons[5].SetActive(false);
		smithbuttons[6].SetActive(false);
		smithbuttons[7].SetActive(false);
	}
	/// <summary>
	/// Tower lots 9 to 11 cost 4 Wood and 4 Stone, use indices 8 to 10 and close only the mage
	/// buttons.
	/// </summary>
	public void Place9()
	{
	// With 4 Wood and 3 Stone a smith lot is affordable, but this one is not.
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=4)
	  {
	PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
	PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -4);
		Instantiate(fx, fxpositions[8], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[8], Quaternion.Euler(270,90,0));
		building = null;
		built9=true;
	  }
		magebuttons[0].SetActive(false);
		magebuttons[1].SetActive(false);
		magebuttons[2].SetActive(false);
	}
	public void Place10()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=4)
	  {
	PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
	PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -4);
		Instantiate(fx, fxpositions[9], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[9], Quaternion.Euler(270,90,0));
		building = null;
		built10=true;
	  }
		magebuttons[0].SetActive(false);
		magebuttons[1].SetActive(false);
		magebuttons[2].SetActive(false);
	}
	public void Place11()
	{
	if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=4)
	  {
	PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -4);
	PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -4);
		Instantiate(fx, fxpositions[10], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[10], Quaternion.Euler(270,90,0));
		building = null;
		built11=true;
	  }
		magebuttons[0].SetActive(false);
		magebuttons[1].SetActive(false);
		magebuttons[2].SetActive(false);
	}
	/// <summary>
	/// Sawmill lots 12 to 14 cost 3 Wood and 4 Stone and use indices 11 to 13.
	/// </summary>
	public void Place12()
	{
	if(PlayerPrefs.GetInt("Wood")>=3 && PlayerPrefs.GetInt("Stone")>=4)
	  {
	PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -3);
	PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -4);
		Instantiate(fx, fxpositions[11], Quaternion.Euler(0,0,0));
		// The Y angle of 180 differs from the 90 used for forge and tower lots.
		Instantiate(building, positions[11], Quaternion.Euler(270,180,0));
		building = null;
		built12=true;
	  }
		sawmillbuttons[0].SetActive(false);
		sawmillbuttons[1].SetActive(false);
		sawmillbuttons[2].SetActive(false);
	}
	public void Place13()
	{
	if(PlayerPrefs.GetInt("Wood")>=3 && PlayerPrefs.GetInt("Stone")>=4)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -3);
	PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -4);
		Instantiate(fx, fxpositions[12], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[12], Quaternion.Euler(270,180,0));
		building = null;
		built13=true;
	  }
		sawmillbuttons[0].SetActive(false);
		sawmillbuttons[1].SetActive(false);
		sawmillbuttons[2].SetActive(false);
	}
	/// <summary>
	/// Lot 14 uses index 13, the last entry read from positions and fxpositions.
	/// </summary>
	public void Place14()
	{
	if(PlayerPrefs.GetInt("Wood")>=3 && PlayerPrefs.GetInt("Stone")>=4)
	  {
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") -3);
	PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") -4);
		Instantiate(fx, fxpositions[13], Quaternion.Euler(0,0,0));
		Instantiate(building, positions[13], Quaternion.Euler(270,180,0));
		building = null;
		built14=true;
	  }
		// Only the sawmill buttons close here; the Cancel scheduled by BuildSawmill still fires
		// later and hides every button again.
		sawmillbuttons[0].SetActive(false);
		sawmillbuttons[1].SetActive(false);
		sawmillbuttons[2].SetActive(false);
	
	}
}
