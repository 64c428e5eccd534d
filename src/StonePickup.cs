/*
 * A stone is pushed upward when it appears; the first click plays a random sound, pushes it
 * higher, fades it and adds one to the count named res.
 */
using UnityEngine;

public class StonePickup : MonoBehaviour {

private SpriteRenderer ren;
public string res;
private bool ispicked;
public AudioClip[] sfx;
/// <summary>
/// clr is the alpha applied each fixed step; after pickup it drops by 0.04 per step, reaching 0
/// after 25 steps.
/// </summary>
private float clr = 1;

void Start () {
	ren = GetComponent<SpriteRenderer>();
	Rigidbody rb = 
		(Rigidbody)GetComponent(typeof(Rigidbody));
	rb.AddForce(Vector3.up * 150);
}

void FixedUpdate () {
 if(ispicked){
	clr -= 0.04f;
 }
 ren.color = new Color(1, 1, 1, clr);
}

void OnMouseDown () {
 // ispicked stops repeat clicks from counting again during the two seconds before the stone is
 // destroyed.
 if(!ispicked){
	AudioSource.PlayClipAtPoint(
			  sfx[Random.Range(0, sfx.Length)], 
			  transform.position, 
	                  PlayerPrefs.GetFloat("SoundVolume"));
	ispicked = true;
	Rigidbody rb = 
		(Rigidbody)GetComponent(typeof(Rigidbody));
	rb.AddForce(Vector3.up * 300);
	Destroy(gameObject, 2);
	PlayerPrefs.SetInt(
			  res, 
			  PlayerPrefs.GetInt(res) + 1);
  }
}
}
