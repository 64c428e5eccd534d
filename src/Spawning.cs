/*
 * Spawns a random mob from mobs here, turned rotation degrees about Y, once at start and then
 * every 8 seconds.
 */
using UnityEngine;

public class Spawning : MonoBehaviour {

public float rotation;
public GameObject[] mobs;

void Start () {
 Invoke("Spawn", 0);
}

void Spawn(){
  Instantiate(mobs[Random.Range(0, mobs.Length)], transform.position,
	            Quaternion.Euler(0, rotation, 0));
  // Spawn reschedules itself, which keeps the chain going.
  Invoke("Spawn", 8);
}

}
