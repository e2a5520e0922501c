/*
 * Plays sound 9 on its first collision, then removes only this component.
 */
using UnityEngine;

public class Head : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D other)
	{
		AudioManager.GetInstance().Play(9);  // title name: squish_1
        Destroy(this);
	}	
}
