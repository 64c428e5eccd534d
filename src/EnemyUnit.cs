/*
 * Drives one enemy unit per physics step. Each role flag set in the inspector switches on its own
 * block in FixedUpdate, which casts a ray forward and either stops and attacks an "Ally" in range
 * or runs forward at speed. Other objects reach the unit by message: TakeDamage and Heal change
 * curHealth, and Hurricane lifts it away. When health reaches zero, FixedUpdate calls Death, drops
 * a soul and lowers the shared "Enemies" count in PlayerPrefs, with isdead ensuring that count
 * drops only once.
 */
using UnityEngine;
using System;

public class EnemyUnit : MonoBehaviour {

	
	public bool isArcher;
	/// <summary>
	/// Defaults to true, so a prefab that sets another role flag without clearing this one runs
	/// both the defender block and its own in the same step.
	/// </summary>
	public bool isDefender = true;
	public bool isPaladin;
	public bool isWarrior;
	public bool isGuardian;
	public bool isMage;
	public bool isBerserker;
	
	private int slot;
	
	public float curHealth = 100f;
	public float maxHealth = 100f;
	public float speed = 10f;
	/// <summary>
	/// Seconds between attacks; Guardian and Warrior overwrite it with a random 0.8 to 1.2 after
	/// each hit, while the other roles keep the inspector value.
	/// </summary>
	public float attacktime;
 	private float nextattack;
	
	private Animator anim;
	
	/// <summary>
	/// masks is tested by the 1.2 and 1.5 unit melee rays; masks2 by the 11 unit archer and mage
	/// ray.
	/// </summary>
	public LayerMask masks;
	public LayerMask masks2;
	

	public AudioClip arrow;
	
	public AudioClip[] combatsound;
	
	private bool sight;
	/// <summary>
	/// Set on the first death or hurricane, so the Enemies counter is decremented by only one of
	/// those paths.
	/// </summary>
	private bool isdead;
	
	private GameObject damageobj;
	
	public GameObject hp;
	public GameObject hpbg;
	public GameObject arrowobj;
	public GameObject damagetext;
	public GameObject damagefx;

	public GameObject healobj;
	public GameObject healtxt;
	
	public GameObject SphereDmg;
	public GameObject SphereDmg2;
	
	public GameObject soul;
	
	public AudioClip ability;
	
	public GameObject abilitytxt;
	
	private SpriteRenderer ren;
	
	/// <summary>
	/// While true the unit rises each step and the alive branch is skipped.
	/// </summary>
	private bool hurricane;
	
	// Use this for initialization
	void Start () 
	{
	
		// Enemies counts live units; FixedUpdate or Hurricane subtracts one exactly once, when isdead
		// is first set.
		PlayerPrefs.SetInt("Enemies",PlayerPrefs.GetInt("Enemies")+1);
	
		anim = GetComponent<Animator>();
		
		ren = hp.GetComponent<SpriteRenderer>();

	
	}
	
	
	
	/// <summary>
	/// Spawns the heal effect and a number, then adds healamount and clamps to maxHealth; the
	/// number shows the requested amount, so at 98 of 100 a heal of 5 displays 5 but adds only 2.
	/// </summary>
	void Heal(int healamount)
	{
	
	
	Instantiate(healobj,transform.position,Quaternion.identity);
	
	GameObject dmgtext;
			
	dmgtext = Instantiate(healtxt, hp.transform.position, Quaternion.identity) as GameObject;
	
	dmgtext.SendMessage("Text",healamount);
	
	curHealth += healamount;
	
		if(curHealth >maxHealth)
		{
			curHealth = maxHealth;
		}
	
	
	}
	
	/// <summary>
	/// Stops the body, removes the health bar and disables both colliders so the unit can't be hit
	/// or block rays, then destroys it after 5 s while FixedUpdate lifts it.
	/// </summary>
	void Hurricane()
	{
		hurricane = true;
		
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		Destroy(hp);
		Destroy(hpbg);
		transform.GetComponent<Collider>().enabled = false;
		BoxCollider bc =GetComponentInChildren<BoxCollider>();
		bc.enabled = false;
		if(isdead == false)
		{
		PlayerPrefs.SetInt("Enemies",PlayerPrefs.GetInt("Enemies")-1);
		isdead = true;
		}
		Destroy(gameObject,5f);
	
	}
	
	void Refund()
	{
	
	
	
	}
	
	void OnMouseDown()
	{
	
		// Sends the unit's position to components on the main camera with a Touched(Vector3)
		// method, such as MagicManager, which casts a pending spell there.
		Camera.main.SendMessage("Touched",transform.position);
	
	
	
	
	}
	
	
	/// <summary>
	/// Defenders take half damage by integer division, so 7 becomes 3, and have a 4 percent chance
	/// (rolls 1 to 4 of 1 to 100) to block the hit entirely; other roles take the full amount.
	/// </summary>
	void TakeDamage (int damage)
	{
		
		if(isDefender == true)
		{
			
			Vector3 dmgpoint = transform.position;
			
			dmgpoint.y +=1f;
			
			int abilitychance = UnityEngine.Random.Range(1,101);
			
			if(abilitychance <5)
			{
			damage = 0;
			Instantiate(abilitytxt,dmgpoint,Quaternion.identity);
			AudioSource.PlayClipAtPoint(ability,transform.position,PlayerPrefs.GetFloat("SoundVolume")/4);
			}
			// After a block finaldmg is 0, so a 0 damage number still appears.
			int finaldmg = damage/2;
			curHealth -= finaldmg;
		Instantiate(damagefx,transform.position,Quaternion.identity);
	
		GameObject dmgtext;
			
		dmgtext = Instantiate(damagetext, hp.transform.position, Quaternion.identity) as GameObject;
		dmgtext.SendMessage("Text",finaldmg);
	
		}
		else
		{
		
		curHealth -= damage;
		 Instantiate(damagefx,transform.position,Quaternion.identity);
		 
		 GameObject dmgtext;
			
		dmgtext = Instantiate(damagetext, hp.transform.position, Quaternion.identity) as GameObject;
	
		dmgtext.SendMessage("Text",damage);
		
		}
		
		
	
		
		
	}
	
	
	void FixedUpdate()
	{
	
	
	if(hurricane == true)
	{
	
	
	 Vector3 pos = transform.position;
	 // Rises 0.5 units per physics step until the destroy scheduled in Hurricane runs.
	 pos.y += 0.5f;
	 transform.position = pos;
	
	}
	
	// Runs on every step while health is at or below zero, sinking the body 0.003 units per step
	// during the 1.3 s destroy delay.
	if(curHealth <=0)
	{
		Death();
		
		Vector3 pos = transform.position;
		pos.y-= 0.003f;
		transform.position = pos;
		
		
	
	
	}
	
	
	
	// Only on the first dead step: decrements Enemies and, for every role but warrior, drops a
	// soul one unit above the body.
	if(curHealth <=0 && isdead == false)
	{
	
	PlayerPrefs.SetInt("Enemies",PlayerPrefs.GetInt("Enemies")-1);
	
	Vector3 pos = transform.position;
			
			pos.y ++;
			
			if(isWarrior == false)
			{
			Instantiate(soul,pos,Quaternion.identity);
			}
	
	
	
		isdead = true;
	}
	
	if(curHealth > 0 && !hurricane)
	{
		
	
		
		// Width is 0.01 per health point, so 100 health gives scale 1 and a guardian's 150 gives
		// 1.5, matching the widened background.
		hp.transform.localScale = new Vector3(curHealth * 0.01f,0.2f,1);
		ren.color = Color.Lerp(Color.green,Color.green,curHealth*0.01f);
	
	
		if(isDefender == true)
		{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Vector3 posray = transform.position;
		
		posray.y += 0.5f;
		
		
		// Any collider in masks stops the unit, even one not tagged Ally; only Ally hits deal
		// damage, at most once per attacktime.
		if(Physics.Raycast(posray, forward, out hit, 1.2f, masks))
		{
		
			 if(hit.collider.tag == "Ally")
			 {
			 if(Time.time > nextattack)
			 {
				anim.SetTrigger("Attack");
				
				
				
				AudioSource.PlayClipAtPoint(combatsound[UnityEngine.Random.Range(0,combatsound.Length)],transform.position, PlayerPrefs.GetFloat("SoundVolume"));
				
				
				
				
				// Integer Random.Range excludes its upper bound, so this deals 3 to 7.
				hit.collider.SendMessage("TakeDamage",UnityEngine.Random.Range(3,8));
	 		 	nextattack = Time.time + attacktime;
			 	}
			 
			 }
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				anim.SetBool("Run", false);
		}
		else
		{
		anim.SetBool("Run", true);
		GetComponent<Rigidbody>().velocity = forward * speed;
		}
		
		}
		
		if(isGuardian == true)
		{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Vector3 posray = transform.position;
		posray.y += 0.5f;
		
		if(Physics.Raycast(posray, forward, out hit, 1.2f, masks))
		{
		
			 if(hit.collider.tag == "Ally")
			 {
			 if(Time.time > nextattack)
			 {
				anim.SetTrigger("Attack");
				
				
				
				AudioSource.PlayClipAtPoint(combatsound[UnityEngine.Random.Range(0,combatsound.Length)],transform.position, PlayerPrefs.GetFloat("SoundVolume"));
				
				
				
				
				// Deals 10 to 19.
				hit.collider.SendMessage("TakeDamage",UnityEngine.Random.Range(10,20));
				int abilitychance = UnityEngine.Random.Range(1,101);
				
				if(abilitychance <5)
				{
				// True only while max health is still 100, so the 4 percent growth to 150 max with
				// 50 added health happens once per unit.
				if(maxHealth == 100f)
				{
				hpbg.transform.localScale = new Vector3(1.5f,0.2f,1f);
				transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				curHealth += 50f;
				maxHealth = 150f;
				Instantiate(abilitytxt,posray,Quaternion.identity);
				AudioSource.PlayClipAtPoint(ability,transform.position,PlayerPrefs.GetFloat("SoundVolume")/4);
				
				}
				}
				
				attacktime = UnityEngine.Random.Range(0.8f,1.2f);
	 		 	nextattack = Time.time + attacktime;
			 	}
		
			 }
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				anim.SetBool("Run", false);
		}
		else
		{
		anim.SetBool("Run", true);
		GetComponent<Rigidbody>().velocity = forward * speed;
		}
		
		}
		
		// Warrior deals a fixed 10 per hit.
		if(isWarrior == true)
		{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Vector3 posray = transform.position;
		posray.y += 0.5f;
		
		if(Physics.Raycast(posray, forward, out hit, 1.2f, masks))
		{
		
			 if(hit.collider.tag == "Ally")
			 {
			 if(Time.time > nextattack)
			 {
				anim.SetTrigger("Attack");
				
				
				
				AudioSource.PlayClipAtPoint(combatsound[UnityEngine.Random.Range(0,combatsound.Length)],transform.position, PlayerPrefs.GetFloat("SoundVolume"));
				
				hit.collider.SendMessage("TakeDamage",10);
				
				attacktime = UnityEngine.Random.Range(0.8f,1.2f);
	 		 	nextattack = Time.time + attacktime;
			 	}
		
			 }
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				anim.SetBool("Run", false);
		}
		else
		{
		anim.SetBool("Run", true);
		GetComponent<Rigidbody>().velocity = forward * speed;
		}
		
		}
		
		// Reaches 1.5 units and deals damage by spawning SphereDmg2 rather than by message; it
		// stops only on the step it attacks, so on other steps with a hit this block leaves
		// velocity unchanged.
		if(isBerserker == true)
		{
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Vector3 posray = transform.position;
		posray.y += 0.5f;
		
		if(Physics.Raycast(posray, forward, out hit, 1.5f, masks))
		{
		
			 if(hit.collider.tag == "Ally")
			 {
			 if(Time.time > nextattack)
			 {
			 	
				anim.SetTrigger("Attack");
				
				AudioSource.PlayClipAtPoint(combatsound[UnityEngine.Random.Range(0,combatsound.Length)],transform.position, PlayerPrefs.GetFloat("SoundVolume"));
				
				Instantiate(SphereDmg2,transform.position,Quaternion.identity);
	 		 	
		 	nextattack = Time.time + attacktime;
		 	
		 	anim.SetBool("Run", false);
				GetComponent<Rigidbody>().velocity = Vector3.zero;
			 	}
				
		
			 }
				
		}
		else
		{
		anim.SetBool("Run", true);
		GetComponent<Rigidbody>().velocity = forward * speed;
		}
		
		}
		
		
		// Casts from 0.6 up, stops before the tag check, deals 5 per hit and with 4 percent chance
		// also spawns SphereDmg.
		if(isPaladin == true)
		{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Vector3 posray = transform.position;
		posray.y += 0.6f;
		
		if(Physics.Raycast(posray, forward, out hit, 1.2f, masks))
		{
		
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				anim.SetBool("Run", false);
			 if(hit.collider.tag == "Ally")
			 {
			 if(Time.time > nextattack)
			 {
			 
			 int abilitychance = UnityEngine.Random.Range(1,101);
				
				if(abilitychance <5)
				{
				
				Instantiate(SphereDmg,transform.position,Quaternion.identity);
				Instantiate(abilitytxt,posray,Quaternion.identity);
				AudioSource.PlayClipAtPoint(ability,transform.position,PlayerPrefs.GetFloat("SoundVolume")/4);
				}
			 	
				anim.SetTrigger("Attack");
				
				AudioSource.PlayClipAtPoint(combatsound[UnityEngine.Random.Range(0,combatsound.Length)],transform.position, PlayerPrefs.GetFloat("SoundVolume"));
				
				hit.collider.SendMessage("TakeDamage",5);
	 		 	nextattack = Time.time + attacktime;
			 	}
			
				
			 }
				
		
		}
		else
		{
		anim.SetBool("Run", true);
		GetComponent<Rigidbody>().velocity = forward * speed;
		}
		
		}
		
		
		
		
		// Archer and mage share one ray of 11 units against masks2 and fire through delayed Arrows
		// calls: 0.4 s for an archer, 0.65 s for a mage.
		if(isArcher == true || isMage == true)
		{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		Vector3 posray = transform.position;
		posray.y += 0.4f;
		
		if(Physics.Raycast(posray, forward, out hit,11f, masks2))
		{
		
			 if(hit.collider.tag == "Ally")
			 {
			 	
			 if(Time.time > nextattack)
			 {
			 
				anim.SetTrigger("Shoot");
				
				if(isArcher == false)
				{
				Invoke("Arrows",0.65f);
				}
				
				if(isArcher == true)
				{
				Invoke("Arrows",0.4f);
				}
				
				int abilitychance = UnityEngine.Random.Range(1,101);
				
				// The archer's 4 percent ability queues two more arrows at 0.6 and 0.8 s, three in
				// all.
				if(abilitychance <5 && isArcher == true)
				{
				Invoke("Arrows",0.6f);
				Invoke("Arrows",0.8f);
				Instantiate(abilitytxt,posray,Quaternion.identity);
				AudioSource.PlayClipAtPoint(ability,transform.position,PlayerPrefs.GetFloat("SoundVolume")/4);
				}
	 		 	nextattack = Time.time + attacktime;
			 	}
			
			 }
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				anim.SetBool("Run", false);
				
		}
		else
		{
		anim.SetBool("Run", true);
		GetComponent<Rigidbody>().velocity = forward * speed;
		}
		}
	
		
		
	}
	}
	/// <summary>
	/// Same teardown as Hurricane plus the death animation, with destroy after 1.3 s.
	/// </summary>
	void Death()
	{
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		Destroy(hp);
		Destroy(hpbg);
		transform.GetComponent<Collider>().enabled = false;
		BoxCollider bc =GetComponentInChildren<BoxCollider>();
		bc.enabled = false;
		anim.SetTrigger("Death");
		Destroy(gameObject,1.3f);
	}
	
	/// <summary>
	/// Spawns arrowobj 0.7 above the unit, tilted 60 degrees about z, and gives it spin about z;
	/// mages call this too, so both fire arrowobj.
	/// </summary>
	void Arrows()
	{
	
	AudioSource.PlayClipAtPoint(arrow,transform.position,PlayerPrefs.GetFloat("SoundVolume"));
	
	Vector3 arrowspot = transform.position;
		arrowspot.y+=0.7f;
	
	GameObject arrowclone;
		
		arrowclone = Instantiate(arrowobj,arrowspot, Quaternion.Euler(0,0,60)) as GameObject;
		// Integer range -600 to -501 along x plus 100 upward.
		arrowclone.GetComponent<Rigidbody>().AddForce(new Vector3(UnityEngine.Random.Range(-600,-500),100f,0));
		arrowclone.GetComponent<Rigidbody>().AddTorque(new Vector3(0f,0f,35f));
	
	
	}
	

}
