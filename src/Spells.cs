/*
 * Tornado spends 8 Magic to place the hurricane prefab at hurpos with no rotation; 10 Magic leaves
 * 2, and with under 8 nothing happens.
 */
using UnityEngine;

public class Spells : MonoBehaviour {

public GameObject hurricane;
public Vector3 hurpos;

void Start () {
	
}

void Update () {
	
}

public void Trees(){

}

public void Tornado(){
  if(PlayerPrefs.GetInt("Magic") >= 8){
   Instantiate(hurricane, hurpos, Quaternion.Euler(0, 0, 0));
   PlayerPrefs.SetInt("Magic", PlayerPrefs.GetInt("Magic") - 8);
  }
}

public void Heal(){

}

public void Sabotage(){

}

}
