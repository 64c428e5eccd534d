/*
 * When an "Ally"-tagged collider enters this trigger, that object gets a "Refund" message and the
 * main camera gets "eight".
 */
using UnityEngine;

public class Refund : MonoBehaviour {

void Start () {
	
}

void Update () {
	
}

void OnTriggerEnter(Collider col) {

if(col.tag == "Ally"){
col.SendMessage("Refund");
Camera.main.SendMessage("eight");
}

}

}
