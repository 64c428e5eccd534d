/*
 * On its first trigger contact, sends Heal or TakeDamage by SendMessage according to its flags,
 * then destroys itself whatever it touched. The explosion damages colliders of any tag.
 */
using UnityEngine;

public class DamageAura : MonoBehaviour
{
	public bool isheal;
	public bool isexplosion;
	public bool isberserker;
	public bool ispaladin;
	public string tagg;
 void OnTriggerEnter (Collider col)
	{
	if(ispaladin && col.tag == tagg)
	{
	col.gameObject.SendMessage ("Heal", 100);
    }
	if(isheal)
	{
	if(col.tag=="Ally"){
	col.gameObject.SendMessage ("Heal", 20);
    }
	}
	else if(isexplosion)
	{
	col.gameObject.SendMessage ("TakeDamage", Random.Range(75, 150));
	}
	else if(isberserker && col.tag == tagg)
	{
	col.gameObject.SendMessage ("TakeDamage", Random.Range(10, 15));
	}
	 Destroy(gameObject);
	}

}
