/*
 * Moves along its local right axis each fixed step, sends "Hurricane" to anything it touches, and
 * parents that object so it is carried along.
 */
using UnityEngine;

public class Tornado : MonoBehaviour {

void FixedUpdate(){
	transform.Translate(Vector3.right * 0.06F);
}

void OnTriggerEnter(Collider col){
	col.SendMessage("Hurricane");
	col.transform.parent = transform;
}

}
