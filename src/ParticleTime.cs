/*
 * Steps its particle system by unscaled time, so particles move while timeScale is 0.
 */
using UnityEngine;

public class ParticleTime : MonoBehaviour {
	
	private ParticleSystem _ps;
	
	void Awake(){
		_ps = GetComponent<ParticleSystem>();
	}
	
	void Update () {
		_ps.Simulate(Time.unscaledDeltaTime, true, false);
	}
}
