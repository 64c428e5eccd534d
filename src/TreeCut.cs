/*
 * A clickable tree: each click plays the hit animation, a sound and a leaf burst and lowers
 * health; once health is below zero the tree dies, may drop wood and is destroyed.
 */
using UnityEngine;

public class TreeCut : MonoBehaviour {

private Animator anim;
private int health;
private bool isalive = true;
public AudioClip[] sfx;
public AudioClip[] death;
public GameObject leafs;
public GameObject wood;

void Start () {
anim = GetComponent<Animator>();
// The integer range excludes 4, so health is 2 or 3, and the tree takes 3 or 4 clicks to die.
health = Random.Range (2, 4);
}

void FixedUpdate () {
if(health<0 && isalive){
anim.SetTrigger("Death");
Camera.main.SendMessage("TreeCut");
Vector3 woodspawnpos = transform.position;
woodspawnpos.y += 4;
int chance = Random.Range(0, 100);
// chance runs from 0 to 99, so wood drops for 49 of its 100 values.
if(chance>50){
Instantiate(wood, woodspawnpos, 
			Quaternion.Euler(0, 315, 0));}
Destroy(gameObject, 3);
// Clearing isalive stops the death steps from repeating during the 3-second delay and blocks
// further clicks.
isalive = false;
     AudioSource.PlayClipAtPoint(death[Random.Range(0, death.Length)], 
               transform.position, PlayerPrefs.GetFloat("SoundVolume"));

}
}

void OnMouseDown () {
if(isalive){
anim.Play("Hit");
Vector3 leafsspawnpos = transform.position;
leafsspawnpos.y += 2;
AudioSource.PlayClipAtPoint(sfx[Random.Range(0, sfx.Length)], 
               transform.position, PlayerPrefs.GetFloat("SoundVolume"));
Instantiate(leafs, leafsspawnpos,
			Quaternion.Euler(270, 0, 0));
health--;}
}
}
