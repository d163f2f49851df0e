/*
 * Each LateUpdate centres this object on the main camera's near plane, scales it by sizeFactor
 * times that plane's bottom-left world x, and turns it to face the camera.
 */
using UnityEngine;

public class CameraOverlay : MonoBehaviour {
	public Camera mainCamera;
	public float myWidth=0f;
	public float sizeFactor=0.21f;
	
	public void LateUpdate () {
		transform.position=mainCamera.ViewportToWorldPoint(new Vector3(0.5f,0.5f,mainCamera.nearClipPlane))+new Vector3(0,0,-0.01f) ;
		Vector3 cornerPoint=mainCamera.ViewportToWorldPoint(new Vector3(0,0,mainCamera.nearClipPlane));
		myWidth=cornerPoint.x*sizeFactor;
		transform.localScale=new Vector3(myWidth,myWidth,myWidth);
		transform.LookAt(mainCamera.transform);
		transform.Rotate(new Vector3(90,0,0));
	}
}
