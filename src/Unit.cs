/*
 * Runs one allied fighter: movement, attacks found by raycast, damage, healing and death, all
 * driven from FixedUpdate. The role comes from boolean flags. Each flag that is set runs its own
 * block every physics step, so with several flags set, several blocks move and attack in the same
 * step. Other objects reach the unit by SendMessage with method names such as TakeDamage, Heal,
 * Hurricane, Refund and Colossus. Hurricane and the first death step share isdead, so between them
 * they subtract from the PlayerPrefs "Units" count once.
 */
using UnityEngine;
public class Unit : MonoBehaviour 
{
    /// <summary>
    /// Defaults to true, so a prefab for another role must clear it or the defender block also
    /// runs. It also makes TakeDamage halve incoming damage.
    /// </summary>
    public bool isDefender = true;
    /// <summary>
    /// The health bar width is curHealth * 0.01, so 100 gives full width 1 and 50 gives 0.5.
    /// </summary>
    public float curHealth = 100f;
	public float maxHealth = 100f;	
	public float speed = 10f;

	public bool isArcher;
	public bool isPaladin;
	public bool isWarrior;
	public bool isGuardian;
	public bool isMage;
	public bool isBerserker;

	/// <summary>
	/// Cooldown in seconds between attacks; the guardian and warrior blocks overwrite it with a
	/// random 0.8–1.2 after each hit.
	/// </summary>
	public float attacktime; 
	/// <summary>
	/// Time before which no attack may start; it begins at 0, so the first contact attacks at once.
	/// </summary>
	private float nextattack;

	/// <summary>
	/// Layers for the short melee rays (1.2, or 1.3 for the berserker); masks2 serves the 11-unit
	/// ray of archers and mages.
	/// </summary>
	public LayerMask masks;
	public LayerMask masks2;

	/// <summary>
	/// Bar sprite whose x scale tracks health; it and hpbg are destroyed on death or hurricane,
	/// after which the bar update is skipped.
	/// </summary>
	public GameObject hp;
	public GameObject hpbg;	

	public GameObject arrowobj;
	public AudioClip arrow;
    public AudioClip[] combatsound;

    public GameObject damagetext;
	public GameObject damagefx;	
	public GameObject healobj;
	public GameObject healtxt;	
	public GameObject SphereDmg;
	public GameObject SphereDmg2;
    public GameObject soul;

    public AudioClip ability;
    public GameObject abilitytxt;

    int slot;
    bool sight;
    /// <summary>
    /// Set once the "Units" count has been lowered, so later steps do not lower it again.
    /// </summary>
    bool isdead;

    Animator anim;
    SpriteRenderer ren;
    GameObject damageobj;
    /// <summary>
    /// Once true, FixedUpdate lifts the unit 0.5 per step and skips the bar and all role behaviour.
    /// </summary>
    bool hurricane;


	/// <summary>
	/// Every unit adds one to "Units"; Refund, Hurricane and the first death frame take it back.
	/// </summary>
	void Start () 
	{
		PlayerPrefs.SetInt("Units", PlayerPrefs.GetInt("Units")+ 1);
		anim = GetComponent<Animator>();
		ren = hp.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Adds first and then clamps. For example, at 90 of 100, a heal of 25 gives 115, then 100. The
	/// floating text still shows 25.
	/// </summary>
	void Heal (int healamount)
	{		
		Instantiate (healobj, transform.position, Quaternion.identity);
		GameObject dmgtext  = Instantiate (healtxt, hp.transform.position, Quaternion.identity) as GameObject;
		dmgtext.SendMessage ("Text",healamount); 				
		curHealth += healamount;
		if (curHealth >maxHealth) 
		{
			curHealth = maxHealth;
		}
	}
	void Hurricane ()
	{
		// Colliders are turned off so rays and triggers no longer see the unit while it rises; it
		// is removed after 5 seconds.
		hurricane = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		Destroy(hp);
		Destroy(hpbg);
		transform.GetComponent<Collider>().enabled = false;
		// Needs a BoxCollider on this object or a child; if none is found, col is null and the
		// next line throws.
		BoxCollider col = GetComponentInChildren<BoxCollider> ();
        col.enabled = false;
        if(isdead ==false)
        {
            PlayerPrefs.SetInt("Units", PlayerPrefs.GetInt("Units")- 1);
            isdead =true;
        }
        Destroy(gameObject,5f);
	}
	/// <summary>
	/// Lowers "Units" without checking isdead and removes the unit at once, with no death
	/// animation.
	/// </summary>
	void Refund()
	{	
		PlayerPrefs.SetInt("Units", PlayerPrefs.GetInt("Units")- 1);                
		Destroy (gameObject);
	}
	/// <summary>
	/// FireStorm's spell: the ally grows as the guardian's ability makes it grow.
	/// </summary>
	void Colossus ()
	{
		// Health rises by 50 before the cap becomes 150; for example, 100 becomes 150 and the bar
		// fills its new width.
		hpbg.transform.localScale = new Vector3(1.5f, 0.2f, 1f);
		transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		curHealth= curHealth + 50;
		maxHealth= 150;
		Instantiate(abilitytxt, transform.position, Quaternion.identity);
		AudioSource.PlayClipAtPoint(ability, transform.position, PlayerPrefs.GetFloat("SoundVolume")/4);
	}
    /// <summary>
    /// Needs a collider to receive clicks; passes the unit's position to the main camera's
    /// "Touched".
    /// </summary>
    void OnMouseDown ()
    {
        Camera.main.SendMessage("Touched",transform.position);
    }

	void TakeDamage (int damage)
	{
        if(isDefender==true)
        {

            Vector3 dmgpoint = transform.position;
            dmgpoint.y++;
            // An integer range of 1 to 101 gives 1–100, and < 5 accepts 1–4, a 4% chance that the
            // hit does nothing.
            int abilitychance= Random.Range(1, 101);
            if(abilitychance<5)
            {
                damage=0;
                Instantiate(abilitytxt, dmgpoint, Quaternion.identity);
                AudioSource.PlayClipAtPoint(ability, transform.position, PlayerPrefs.GetFloat("SoundVolume")/4);
            }


            // Integer division truncates: 7 becomes 3, and 1 becomes 0, so single-point hits do no
            // harm to defenders.
            int div = damage/2;
		    curHealth -= div;
            Instantiate (damagefx, transform.position, Quaternion.identity);
            GameObject dmgtext = Instantiate (damagetext, hp.transform.position, Quaternion.identity) as GameObject;
		    dmgtext.SendMessage ("Text",div);  
        }
        else
        {
            // Units that are not defenders take the full amount, and the text shows it unchanged.
            curHealth -= damage;
		    Instantiate (damagefx, transform.position, Quaternion.identity);
		    GameObject dmgtext = Instantiate (damagetext, hp.transform.position, Quaternion.identity) as GameObject;
		    dmgtext.SendMessage ("Text",damage);        
        }
	}    

	void FixedUpdate () 
	{
		// Rising runs before the health checks, so a unit that dies mid-hurricane still keeps
		// lifting.
		if (hurricane == true)
		{
			Vector3 pos = transform.position;
			pos.y +=0.5f;
			transform.position = pos;	
		}
		// Runs on every step while health is at or below zero, until the delayed destroy from
		// Death lands after 1.3 seconds; the unit sinks 0.003 per step meanwhile.
		if (curHealth<=0)
		{			            
            Death();  
            Vector3 pos = transform.position;
            pos.y -=0.003f;
            transform.position = pos; 
		}	
		// Runs only on the first such step because it sets isdead; warriors leave no soul object.
		if(curHealth<=0 && isdead ==false)
		{
			PlayerPrefs.SetInt("Units", PlayerPrefs.GetInt("Units")- 1);  
            Vector3 soulpos = transform.position;
            soulpos.y++;
            if(isWarrior==false)
            {
                Instantiate(soul, soulpos, Quaternion.identity);
            }
            isdead =true;
		}
		// Behaviour runs only for living units not caught in a hurricane.
		if (curHealth > 0 && hurricane == false) 
		{                
            hp.transform.localScale = new Vector3(curHealth*0.01f, 0.2f, 1f);
			ren.color = Color.Lerp(Color.green,Color.green, curHealth*0.01f);
            
            // Melee pattern shared by most roles: a ray from 0.5 above the pivot, 1.2 forward. Any
            // hit on the masks layers stops the unit, but it attacks only Enemy-tagged colliders
            // once the cooldown has passed. Defender hits deal 3–7, because the integer range
            // excludes 8.
            if(isDefender==true)
            {
                Vector3 fwd= transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
                Vector3 posray= transform.position;
                posray.y+=0.5f;
                if(Physics.Raycast(posray, fwd ,out hit, 1.2f, masks))
                {
                    if(hit.collider.tag=="Enemy" && Time.time>nextattack)
                    {
                        anim.SetTrigger("Attack");
                        AudioSource.PlayClipAtPoint(combatsound[Random.Range(0, combatsound.Length)], transform.position, PlayerPrefs.GetFloat("SoundVolume"));
                        hit.collider.SendMessage("TakeDamage", Random.Range(3,8));
                        nextattack= Time.time+ attacktime;
                            
                    }
                        GetComponent<Rigidbody>().velocity =Vector3.zero;
                        anim.SetBool("Run", false);
                }
                else
                {
                    anim.SetBool("Run", true);
                    GetComponent<Rigidbody>().velocity =fwd * speed;
                }
                    
            }
           
      //Guardian

            if(isGuardian==true)
            {
                Vector3 fwd= transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
                Vector3 posray= transform.position;
                posray.y+=0.5f;
                if(Physics.Raycast(posray, fwd ,out hit, 1.2f, masks))
                {
                    if(hit.collider.tag=="Enemy" && Time.time>nextattack)
                    {
                        anim.SetTrigger("Attack");
                        AudioSource.PlayClipAtPoint(combatsound[Random.Range(0, combatsound.Length)], transform.position, PlayerPrefs.GetFloat("SoundVolume"));
                        // Deals 10–19 per hit.
                        hit.collider.SendMessage("TakeDamage", Random.Range(10,20));
                        int abilitychance= Random.Range(1, 101);
                        // The maxHealth == 100 test allows only one growth, since growing sets it
                        // to 150.
                        if(abilitychance<5 && maxHealth==100f)
                        {
                            hpbg.transform.localScale = new Vector3(1.5f, 0.2f, 1f);
                            transform.localScale = new Vector3(1.5f,1.5f,1.5f);
                            curHealth= curHealth + 50;
                            maxHealth= 150;
                            Instantiate(abilitytxt, posray, Quaternion.identity);
                            AudioSource.PlayClipAtPoint(ability, transform.position, PlayerPrefs.GetFloat("SoundVolume")/4);

                        }
                        // Rolled after every hit, so the gaps between guardian attacks vary.
                        attacktime = Random.Range(0.8f, 1.2f);
                        nextattack= Time.time+ attacktime;
                            
                    }
                        GetComponent<Rigidbody>().velocity =Vector3.zero;
                        anim.SetBool("Run", false);
                }
                else
                {
                    anim.SetBool("Run", true);
                    GetComponent<Rigidbody>().velocity =fwd * speed;
                }
                    
            } 
        //Warrior

            if(isWarrior==true)
            {
                Vector3 fwd= transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
                Vector3 posray= transform.position;
                posray.y+=0.5f;
                if(Physics.Raycast(posray, fwd ,out hit, 1.2f, masks))
                {
                    if(hit.collider.tag=="Enemy" && Time.time>nextattack)
                    {
                        anim.SetTrigger("Attack");
                        AudioSource.PlayClipAtPoint(combatsound[Random.Range(0, combatsound.Length)], transform.position, PlayerPrefs.GetFloat("SoundVolume"));
                        // Fixed damage of 10 per hit.
                        hit.collider.SendMessage("TakeDamage", 10);
                        attacktime = Random.Range(0.8f, 1.2f);
                        nextattack= Time.time+ attacktime;
                    }
                        GetComponent<Rigidbody>().velocity =Vector3.zero;
                        anim.SetBool("Run", false);
                }
                else
                {
                    anim.SetBool("Run", true);
                    GetComponent<Rigidbody>().velocity =fwd * speed;
                }
                    
            } 

            if(isBerserker==true)
            {
                Vector3 fwd= transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
                Vector3 posray= transform.position;
                posray.y+=0.5f;
                // Reaches a little further (1.3) and does not send TakeDamage directly; it spawns
                // SphereDmg2 at its own position instead.
                if(Physics.Raycast(posray, fwd ,out hit, 1.3f, masks))
                {
                    if(hit.collider.tag=="Enemy" && Time.time>nextattack)
                    {
                        anim.SetTrigger("Attack");
                        AudioSource.PlayClipAtPoint(combatsound[Random.Range(0, combatsound.Length)], transform.position, PlayerPrefs.GetFloat("SoundVolume"));
                        Instantiate (SphereDmg2, transform.position, Quaternion.identity);                                    
                        nextattack= Time.time+ attacktime;
                        // The stop happens only inside the attack branch, so a hit that is not an
                        // enemy, or a pending cooldown, leaves the velocity as it was.
                        anim.SetBool("Run", false);
                        GetComponent<Rigidbody>().velocity =Vector3.zero;
                    }
                }
                else
                {
                    anim.SetBool("Run", true);
                    GetComponent<Rigidbody>().velocity =fwd * speed;
                }
                    
            } 
            if(isPaladin==true)
            {
                Vector3 fwd= transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
                Vector3 posray= transform.position;
                // Aims slightly higher (0.6) and stops on any hit before the tag and cooldown
                // checks.
                posray.y+=0.6f;
                if(Physics.Raycast(posray, fwd ,out hit, 1.2f, masks))
                {
                    GetComponent<Rigidbody>().velocity =Vector3.zero;
                    anim.SetBool("Run", false);
                    if(hit.collider.tag=="Enemy" && Time.time>nextattack)
                    {
                        int abilitychance= Random.Range(1, 101);
                        // A 4% roll also spawns SphereDmg around the paladin, on top of the fixed
                        // 5 damage.
                        if(abilitychance<5)
                        {
                            Instantiate (SphereDmg, transform.position, Quaternion.identity);  
                            Instantiate(abilitytxt, posray, Quaternion.identity);
                            AudioSource.PlayClipAtPoint(ability, transform.position, PlayerPrefs.GetFloat("SoundVolume")/4);
                        }
                        anim.SetTrigger("Attack");
                        AudioSource.PlayClipAtPoint(combatsound[Random.Range(0, combatsound.Length)], transform.position, PlayerPrefs.GetFloat("SoundVolume"));
                        hit.collider.SendMessage("TakeDamage", 5);
                        nextattack= Time.time+ attacktime;
                            
                    }
                }
                else
                {
                    anim.SetBool("Run", true);
                    GetComponent<Rigidbody>().velocity =fwd * speed;
                }
                    
            }

            if(isArcher==true || isMage==true)
            {
                Vector3 fwd= transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
                Vector3 posray= transform.position;
                posray.y+=0.4f;
                // Ranged roles look 11 units ahead on masks2 and stop on any hit in that range.
                if(Physics.Raycast(posray, fwd ,out hit, 11f, masks2))
                {
                    if(hit.collider.tag=="Enemy" && Time.time>nextattack)
                    {
                        anim.SetTrigger("Shoot");
                        // The arrow is released after a delay: 0.65 seconds for mages, 0.4 seconds
                        // for archers.
                        if(isArcher==false)
                        {
                            Invoke("Arrows",0.65f);
                        }
                        if(isArcher==true)
                        {
                            Invoke("Arrows",0.4f);
                        }
                            int abilitychance= Random.Range(1, 101);
                            // The roll is taken for mages too, but only archers act on it, firing
                            // two extra arrows at 0.6 and 0.8 seconds for three in total.
                            if(abilitychance<5 && isArcher==true)
                            {
                        
                                Invoke("Arrows", 0.6f);
                                Invoke("Arrows", 0.8f);
                                Instantiate(abilitytxt, posray, Quaternion.identity);
                                AudioSource.PlayClipAtPoint(ability, transform.position, PlayerPrefs.GetFloat("SoundVolume")/4);

                            }
                            nextattack= Time.time+ attacktime;
                    }
                        GetComponent<Rigidbody>().velocity =Vector3.zero;
                        anim.SetBool("Run", false);
                }
                else
                {
                    anim.SetBool("Run", true);
                    GetComponent<Rigidbody>().velocity =fwd * speed;
                }
                    
            }
		}
	}  
        
	void Death ()
	{	
		// Turns off both colliders so other units' rays pass through the corpse, then plays
		// "Death" and removes the object after 1.3 seconds.
		GetComponent<Rigidbody>().velocity =Vector3.zero;
		Destroy(hp);
		Destroy(hpbg);
		transform.GetComponent<Collider>().enabled = false;
		BoxCollider col = GetComponentInChildren<BoxCollider> ();
        col.enabled = false;
		anim.SetTrigger("Death");
		Destroy(gameObject, 1.3f);
	}

	void Arrows ()
	{
		AudioSource.PlayClipAtPoint(arrow, transform.position, PlayerPrefs.GetFloat("SoundVolume"));
		Vector3 arrowspot = transform.position;
		arrowspot.y +=0.7f;
		// The arrow starts 0.7 above the pivot, tilted -60° about z.
		GameObject arrowclone = Instantiate (arrowobj, arrowspot, Quaternion.Euler(0, 0, -60)) as GameObject;			
		// The force is along world x with an upward part of 100, and it does not follow the unit's
		// facing; x uses the integer overload of Random.Range.
		arrowclone.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(600, 500), 100, 0));
		arrowclone.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, -35));
	}	
}
