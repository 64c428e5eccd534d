/*
 * Plays a smith's work animation and a repeating hammer sound while any of the first four forges
 * is forging; part is shown exactly while the animator's Work flag is true.
 */
using UnityEngine;

public class Smith : MonoBehaviour {
	
private Animator anim;
private AudioSource sound;
public Forge[] frg;
public GameObject part;

void Start () {
	anim = GetComponentInChildren<Animator>();
	sound = GetComponent<AudioSource>();
}

public void Work(){
 // frg must hold at least four entries.
 if(frg[0].isforging || frg[1].isforging || frg[2].isforging || frg[3].isforging){
	anim.SetBool("Work", true);
	// The first sound plays after 0.6 s, then every 1.333 s until EndWork cancels it.
	InvokeRepeating("Sound", 0.6F, 1.333F);
}
}

void Update () {
  if(anim.GetBool("Work")){
   part.SetActive(true);
  }
  else{
   part.SetActive(false); 
  }
}

public void EndWork(){
	anim.SetBool("Work", false);
	CancelInvoke("Sound");
}

void Sound(){
	sound.Play();
}

}
