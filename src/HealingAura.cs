/*
 * Every 2 s sends Heal(5) to each collider within 3 units whose tag equals the tag field.
 */
using UnityEngine;

public class HealingAura : MonoBehaviour
{
	public string tag;
	private Collider[] Colliders;
    private float nextheal;
    private float betweenheals = 2.0f;
    private float HealDistance = 3f;
    
    
    void FixedUpdate()
    {
    
    	if(Time.time > nextheal)
		{
			Colliders = Physics.OverlapSphere(transform.position, HealDistance);
			for(int i = 0; i < Colliders.Length; i++)
			{
				if(Colliders[ i ].tag == tag)
				{
					Colliders[ i ].SendMessage("Heal",5);
				}
			
			}
			nextheal = Time.time + betweenheals;
		}
    
    
    }
   
   /// <summary>
   /// Empty receivers, so TakeDamage and Heal messages sent to the aura's object find a method.
   /// </summary>
   void TakeDamage(int damage)
   {
   
   }
   
   void Heal(int healamount)
   {
   }
}
