/*
 * Every frame, slot 1 shows the icon picked by PlayerPrefs Craft1 and slot 2 the icon picked by
 * Craft2, with values 0–4 selecting icon[0..4]. Any other value or slot number leaves the sprite
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftSlot : MonoBehaviour
{
	public Sprite[] icon;
	public int slot;
	Image img;
	
void Start()
{
img = GetComponent<Image>();
}
void Update()
{
if(slot==1)
	{
 if(PlayerPrefs.GetInt("Craft1")==0)
  {
	img.sprite = icon[0];
  }
 if(PlayerPrefs.GetInt("Craft1")==1)
  {
	img.sprite = icon[1];
  }
 if(PlayerPrefs.GetInt("Craft1")==2)
  {
	img.sprite = icon[2];
  }
 if(PlayerPrefs.GetInt("Craft1")==3)
  {
	img.sprite = icon[3];
  }
 if(PlayerPrefs.GetInt("Craft1")==4)
  {
	img.sprite = icon[4];
  }
 }
if(slot==2)
	{
 if(PlayerPrefs.GetInt("Craft2")==0)
  {
	img.sprite = icon[0];
  }
 if(PlayerPrefs.GetInt("Craft2")==1)
  {
	img.sprite = icon[1];
  }
 if(PlayerPrefs.GetInt("Craft2")==2)
  {
	img.sprite = icon[2];
  }
 if(PlayerPrefs.GetInt("Craft2")==3)
  {
	img.sprite = icon[3];
  }
 if(PlayerPrefs.GetInt("Craft2")==4)
  {
	img.sprite = icon[4];
  }
 }	
 }
}
