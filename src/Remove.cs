/*
 * Destroys its own GameObject time seconds after Start; the delay is a whole number.
 */
using UnityEngine;

public class Remove : MonoBehaviour {

public int time;

void Start () {
	Destroy(gameObject, time);
}

}
