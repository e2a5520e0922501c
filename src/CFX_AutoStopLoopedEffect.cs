/*
 * On each enable, counts down from effectDuration. When the count runs out, it stops the particle
 * system and its children and disables any CFX_Demo_Translate on the object.
 */
using UnityEngine;

[RequireComponent (typeof (ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	float cachedTime = 0;
	public float effectDuration = 2.5f;

	void OnEnable () {
		cachedTime = effectDuration;
	}

	void Update () {
		//stop system
		if (cachedTime > 0) {
			cachedTime -= Time.deltaTime;
			if (cachedTime <= 0) {
				GetComponent<ParticleSystem> ().Stop (true);
				//added to stop translate script
				CFX_Demo_Translate trans = gameObject.GetComponent<CFX_Demo_Translate> ();
				if (trans != null) {
					trans.enabled = false;
				}
			}
		}
	}
}
