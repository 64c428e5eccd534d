/*
 * Turns one unit of a randomly chosen material into one Magic. res picks Stone, Iron or Wood;
 * SetResource spends that material and starts the timer. FixedUpdate fills the circle until
 * progress passes 1, when GetResource pays out and rolls a new material.
 */
using UnityEngine;
using UnityEngine.UI;


public class MageTower : MonoBehaviour
{
    
    
    public Sprite[] icons;
    public Image img;
    [SerializeField] private Image CircleImage;
    [SerializeField] private Color start;
    [SerializeField] private Color end;
    [SerializeField] private Color current;

    private float value;
    private int res;
    
    public Button btn;
    private bool isforging;
    
    public GameObject part;

    void Start()
    {
        value = 0;
        // Integer Range(1,4) yields 1 to 3 and indexes icons directly, so icons needs at least
        // four entries, with index 0 unused here.
        res = UnityEngine.Random.Range(1,4);
        img.sprite = icons[res];
    }
 
    void FixedUpdate()
    {
    img.sprite = icons[res];
    
    if(isforging == true)
    {
    part.SetActive(true);
    // At 0.0015 per step, progress passes 1 after 667 steps.
    value += 0.0015f;
    CircleImage.fillAmount = Mathf.Max(value,0.001f);
    CircleImage.color = Color.Lerp(start, end, value);
    current = Color.Lerp(start, end, value);
    
    
    }
    else
    {
    // part is shown only while a conversion runs.
    part.SetActive(false);
    }
    if(value >1)
    {
     GetResource();   
    }
    
 	
  	}
  	
  	public void SetResource()
  	{
  	
  	if(res == 1)
  	{

  	 if(PlayerPrefs.GetInt("Stone") > 0)
  	{
  	isforging = true;
	btn.interactable = false;
	PlayerPrefs.SetInt("Stone",PlayerPrefs.GetInt("Stone")-1);
	}
  	}
  	
  	
  	if(res == 2)
  	{
  	if(PlayerPrefs.GetInt("Iron") > 0)
  	{
  	isforging = true;
	btn.interactable = false;
	PlayerPrefs.SetInt("Iron",PlayerPrefs.GetInt("Iron")-1);
  	}
  	}
  	
  	if(res == 3)
  	{
  	 if(PlayerPrefs.GetInt("Wood") > 0)
  	{
  	isforging = true;
	btn.interactable = false;
	PlayerPrefs.SetInt("Wood",PlayerPrefs.GetInt("Wood")-1);
	}
  	}
  	}
  	
  	void GetResource()
  	{
  	
	PlayerPrefs.SetInt("Magic",PlayerPrefs.GetInt("Magic")+1);
  	value = 0f;
  	
  	CircleImage.fillAmount = 0;
	
	isforging = false;
	
	btn.interactable = true;
  	
	res = UnityEngine.Random.Range(1,4);
  	}
}
