/*
 * Holds the castle's health, upgrades and defence. Other objects send TakeDamage, and UI calls
 * Repair and Updrade, which spend PlayerPrefs Wood and Stone. FixedUpdate clamps health, scales
 * the bars, toggles canvas, triggers defeat once, and after an upgrade shoots at enemies found by
 * a rightward ray.
 */
using UnityEngine;

public class Castle : MonoBehaviour
{
	public Mesh castle2;
	public Mesh castle3;
	public GameObject hp;
	public GameObject hpbg;
	public float curHealth = 1000f;
	public float maxHealth = 1000f;
	public GameObject canvas;
	private int upgrade=0;
	public GameObject arrowobj;
	public AudioClip arrow;
	public LayerMask masks2;
	public float attacktime;
	public float nextattack=0;
	public GameObject fx;
	private bool isdead;
	public AudioClip explosion;
	public GameObject defeatcanvas;
	public GameObject canvass;
	public GameObject damagetext;
	private float distance;

	void Heal ()
	{
	}
	
  void TakeDamage (int damage)
	{
      Vector3 pos = this.transform.position;
      pos.y+=5f;
	  curHealth -= damage;
      var cl =(GameObject)Instantiate (damagetext, pos, Quaternion.identity);
      cl.SendMessage ("Text", damage);
	}
	/// <summary>
	/// One Stone buys 100 health; any excess over maxHealth is trimmed in the next FixedUpdate.
	/// </summary>
	public void Repair()
	{
	  if(PlayerPrefs.GetInt("Stone")>=1){
	  curHealth+=100;
	  PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") - 1);
	  }
	}
	/// <summary>
	/// Each call costs 4 Wood and 7 Stone; the first swaps in castle2 and the second castle3, each
	/// adding 500 to both health values.
	/// </summary>
	public void Updrade()
	{
		if(PlayerPrefs.GetInt("Wood")>=4 && PlayerPrefs.GetInt("Stone")>=7)
      {
		upgrade+=1;
		if(upgrade ==1)
		{
		MeshFilter meshFilter = GetComponent< MeshFilter > ();
		meshFilter.mesh = castle2;
		maxHealth+=500;
		curHealth+=500;
		transform.position=new Vector3(-31,3.2f,-6.75f);
		}
		if(upgrade ==2)
		{
		MeshFilter meshFilter = GetComponent< MeshFilter > ();
		meshFilter.mesh = castle3;
		maxHealth+=500;
		curHealth+=500;
		transform.position=new Vector3(-31,3.5f,-6.75f);
		}
		PlayerPrefs.SetInt("Castle", PlayerPrefs.GetInt("Castle") + 1);
		PlayerPrefs.SetInt("Wood", PlayerPrefs.GetInt("Wood") - 4);
		PlayerPrefs.SetInt("Stone", PlayerPrefs.GetInt("Stone") - 7);
	  }
	}
	void FixedUpdate()
	{
	if(isdead)
	{
	curHealth = 0;
	}
	// isdead latches, so the effect, sound and Defeat run once; after that, health stays at 0.
	if(curHealth <= 0 && !isdead)
	  {
	  Instantiate(fx, transform.position, Quaternion.identity);
	  AudioSource.PlayClipAtPoint (explosion, transform.position, PlayerPrefs.GetFloat("SoundVolume"));
	  Invoke("Defeat", 2f);
	  isdead = true;
	  }
	  
	  // With a maximum of 1000, canvas shows below 500 and hides only at full health; at 700 it
	  // keeps its last state.
	  if(curHealth <maxHealth/2)
	  {
	  canvas.SetActive(true);
	  }
	  else if(curHealth >=maxHealth)
	  {
	  canvas.SetActive(false);
	  }
	  
	  if(curHealth>maxHealth)
	  {
	  curHealth=maxHealth;
	  }
	  hpbg.transform.localScale = new Vector3(maxHealth*0.005f, 0.4f, 1);
	  if(curHealth>=0)
	  {
	  hp.transform.localScale = new Vector3(curHealth*0.005f, 0.4f, 1);
	  }
	  if (upgrade >0)
	  {
      Vector3 forward = Vector3.right;
      RaycastHit hit;
	  var pos = transform.position;
	  pos.y-=2f;
      Debug.DrawRay(pos, forward);
      // Targets only colliders tagged Enemy within 20 units, and only once Time.time has passed
      // nextattack.
      if(Physics.Raycast(pos, forward, out hit, 20, masks2) && hit.collider.tag == "Enemy" && Time.time > nextattack )
	    {
		if(upgrade ==1)
		{
		Invoke("Arrows", 0.1f);
		}
		if(upgrade ==2)
		{
		Invoke("Arrows", 0.1f);
		attacktime=0.4f;
		}
		nextattack = Time.time + attacktime;
		distance = Vector3.Distance(transform.position, hit.transform.position);
		Debug.Log(distance);
		}
	   }
	 }

     void Defeat()
     {
     defeatcanvas.SetActive(true);
	 canvass.SetActive(true);
	 Time.timeScale=0;
     }
	 void Arrows ()
	{	
	  	  AudioSource.PlayClipAtPoint (arrow, transform.position, PlayerPrefs.GetFloat("SoundVolume"));
		  Vector3 pos = transform.position;
		  pos.y+=2;
          var cl =(GameObject)Instantiate (arrowobj,pos, Quaternion.Euler (0,0,-60));
		  // The force is the truncated distance times 20; at 12.7 units that is 240.
		  cl.GetComponent<Rigidbody>().AddForce(new Vector3((int)distance*20, 75, 0));
		  cl.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, -35));
	}
}
