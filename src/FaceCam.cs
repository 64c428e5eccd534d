/*
 * Once at start, turns the object to face along the main camera's forward direction.
 */
using UnityEngine;


public class FaceCam : MonoBehaviour {

void Start()
{

transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);

}

}
