/*
 * Places random tree prefabs at random positions, capped at 15 counted trees: an optional burst of
 * ten at start, one every 22 seconds, and twelve more from Gift.
 */
using UnityEngine;

public class TreeSpawn : MonoBehaviour {

public GameObject[] trees;
public bool spawn;
private int limitspawn;

void Start () {
  // Each of these ten zero-delay calls still checks the cap.
  if (spawn){
 	Invoke("Spawn", 0);
 	Invoke("Spawn", 0);
 	Invoke("Spawn", 0);
	Invoke("Spawn", 0);
	Invoke("Spawn", 0);
	Invoke("Spawn", 0);
	Invoke("Spawn", 0);
	Invoke("Spawn", 0);
	Invoke("Spawn", 0);
 	Invoke("Spawn", 0);
  }
	InvokeRepeating("Spawn", 22, 22);
}

/// <summary>
/// Each "TreeCut" message frees one slot under the cap.
/// </summary>
void TreeCut(){
limitspawn--;
}

public void Gift(){
// Needs at least 5 Magic and costs 5; 7 Magic leaves 2.
if(PlayerPrefs.GetInt("Magic") > 4){
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
  Invoke("Spawn", 0);
PlayerPrefs.SetInt("Magic", PlayerPrefs.GetInt("Magic") - 5);}
}

void Spawn(){
// y is a float from 4 to 5 and z an integer from -5 to 8.
if(limitspawn < 15){
Instantiate(trees[Random.Range(0, trees.Length)], 
			new Vector3(Random.Range(-14, -38), Random.Range(4.0f, 5.0f), 
				    Random.Range(-5, 9)), Quaternion.identity);
limitspawn++;}
}
}
