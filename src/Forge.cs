/*
 * Runs one timed crafting job at a time. SetResource, when the needed material is in PlayerPrefs,
 * spends one unit, records the recipe and locks all four buttons; FixedUpdate then fills a radial
 * image from start to end colour. Once progress passes 1, GetResource adds the crafted item,
 * resets the bar, unlocks the buttons and notifies the main camera and animator. Cancel resets the
 * same state without the item and without returning the spent material.
 */
using UnityEngine;
using UnityEngine.UI;


public class Forge : MonoBehaviour
{
    /// <summary>
    /// Recipe code: 1 Swords and 2 Shields from Iron, 3 Bows from Wood, 4 Wands from Magic.
    /// </summary>
    private int resource;
    
    [SerializeField] private Image CircleImage;
    [SerializeField] private Color start;
    [SerializeField] private Color end;
    [SerializeField] private Color current;

    private float value;
    public bool isforging;
    
    public GameObject animator;
    
    public Button btn;
    public Button btn2;
    public Button btn3;
    public Button btn4;

    void Start()
    {
        value = 0;
    }
 
    void FixedUpdate()
    {
    
    if(isforging == true)
    {
    // At 0.0035 per physics step, progress passes 1 after 286 steps.
    value += 0.0035f;
    // The floor keeps a thin sliver of the circle visible from the first step.
    CircleImage.fillAmount = Mathf.Max(value,0.0035f);
    CircleImage.color = Color.Lerp(start, end, value);
    current = Color.Lerp(start, end, value);
    
    
    }
    // Checked outside the forging test; value only rises while forging and is zeroed by
    // GetResource and Cancel.
    if(value >1)
    {
     GetResource();   
    }
    
 	
  	}
  	
  	void GetResource()
  	{
  	if(resource == 1)
  	{
	PlayerPrefs.SetInt("Swords",PlayerPrefs.GetInt("Swords")+1);
  	}
  	
  	if(resource== 2)
  	{
	PlayerPrefs.SetInt("Shields",PlayerPrefs.GetInt("Shields")+1);
  	}
  	
  	if(resource== 3)
  	{
	PlayerPrefs.SetInt("Bows",PlayerPrefs.GetInt("Bows")+1);
  	}
  	
  	if(resource== 4)
  	{
	PlayerPrefs.SetInt("Wands",PlayerPrefs.GetInt("Wands")+1);
  	}
  	
	value = 0f;
	       
		// Sends "seven" to the main camera's components when an item is finished.
		Camera.main.SendMessage("seven");     
	CircleImage.fillAmount = 0;
	
	isforging = false;
	
	btn.interactable = true;
	
	btn2.interactable = true;
	
	btn3.interactable = true;
	
	btn4.interactable = true;
	
	animator.SendMessage("EndWork");
	
  	}
  	
  	public void Cancel()
  	{
  	
  	value = 0f;
  	CircleImage.fillAmount = 0;
	
	isforging = false;
	
	btn.interactable = true;
	
	btn2.interactable = true;
	
	btn3.interactable = true;
	btn4.interactable = true;
	animator.SendMessage("EndWork");
	
  	
  	}
  	
  	/// <summary>
  	/// Codes outside 1 to 4, or a material stock of zero, change nothing.
  	/// </summary>
  	public void SetResource(int res)
  	{
  	
  	if(res == 1)
  	{
  	
  	if(PlayerPrefs.GetInt("Iron") > 0)
  	{
  	resource = res;
  	isforging = true;
	btn.interactable = false;
	
	btn2.interactable = false;
	
	btn3.interactable = false;
	btn4.interactable = false;
	PlayerPrefs.SetInt("Iron",PlayerPrefs.GetInt("Iron")-1);
  	}
  	
  	
  	}
  	
  	if(res == 2)
  	{
  	
  	if(PlayerPrefs.GetInt("Iron") > 0)
  	{
  	resource = res;
  	isforging = true;
	btn.interactable = false;
	btn2.interactable = false;
	
	btn3.interactable = false;
	btn4.interactable = false;
  	
	PlayerPrefs.SetInt("Iron",PlayerPrefs.GetInt("Iron")-1);
  	}
  	
  	}
  	
  	if(res == 3)
  	{
  	
  	if(PlayerPrefs.GetInt("Wood") > 0)
  	{
  	resource = res;
  	isforging = true;
	btn.interactable = false;
	
	btn2.interactable = false;
	
	btn3.interactable = false;
	btn4.interactable = false;
	PlayerPrefs.SetInt("Wood",PlayerPrefs.GetInt("Wood")-1);
  	}
  	
  	
  	}
  if(res == 4)
  	{
  	
  	if(PlayerPrefs.GetInt("Magic") > 0)
  	{
  	resource = res;
  	isforging = true;
	btn.interactable = false;
	
	btn2.interactable = false;
	
	btn3.interactable = false;
	btn4.interactable = false;
	PlayerPrefs.SetInt("Magic",PlayerPrefs.GetInt("Magic")-1);
  	}
  	
  	
  	}
  	}
}
