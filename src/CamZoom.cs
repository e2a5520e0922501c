using UnityEngine;

/// <summary>
/// Eases the orthographic size of the camera it sits on toward zoom over the following frames.
/// </summary>
public class CamZoom : MonoBehaviour {

	public float zoom;
	//size of the stand-off before the fight
	public float endZoom = 12f;
	public float speed = 2f;

	bool isZoom;

	void Update () {
		if(!isZoom)
			return;
		Camera cam = GetComponent<Camera>();
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, zoom, Time.deltaTime * speed);
		if(Mathf.Abs(cam.orthographicSize - zoom) < 0.01f){
			cam.orthographicSize = zoom;
			isZoom = false;
		}
	}

	public void JustZoom(){
		isZoom = true;
	}

	public void BeginEndZoom(){
		zoom = endZoom;
		JustZoom();
	}
}
