/*
 * Jitters a camera for 0.3 seconds: every 0.01 seconds CameraShake nudges x and y by the same
 * random amount within plus or minus shakeAdd, adding to the last position, and StopShaking puts
 * the camera back where BeginShake found it.
 */
using UnityEngine;

public class CamShake : MonoBehaviour {
	Vector3 originalCameraPosition = new Vector3();
	float shakeAmt = 0;
	public Camera mainCamera;
	public float shakeAdd = 0.0025f;

	public void BeginShake()
	{
		originalCameraPosition = mainCamera.transform.position;

		shakeAmt = 1f * shakeAdd;
		InvokeRepeating("CameraShake", 0f, 0.01f);		
		Invoke("StopShaking", 0.3f);
	}

	void CameraShake()
	{
		if(shakeAmt>0) 
		{
			float quakeAmt = Random.value*shakeAmt*2 - shakeAmt;
			Vector3 pp = mainCamera.transform.position;
			pp.y+= quakeAmt;
			pp.x+= quakeAmt;
			mainCamera.transform.position = pp;			
		}
	}

	void StopShaking()
	{
		CancelInvoke("CameraShake");
		mainCamera.transform.position = originalCameraPosition;
	}
}
