/*
 * Fades a world-space close-up, using the same sit-time alpha as CloseUp to drive this renderer's
 * material alpha. While alpha is positive it enables the close camera, this renderer and the
 * CameraOverlay that keeps this object before the main camera; otherwise it disables all three.
 */
using UnityEngine;

public class CloseUpInWorld : MonoBehaviour {
	public Camera closeCamera;
	public Transform avatar; 
	private float closeUpAlpha=0f;
	public float zVelocity=0.0F;
	public float smoothTime=3;
	public float maxAlpha=0.7f;
	public float distX=-0.87f;
	public float distY=1.59f;
	public float distZ=0.56f;
	public float waitTime=20;
	
	public void Start(){}
	public void Update(){
		var sitting= GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitting;
		var sitTime= GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitTime;
		bool sitCloseup=(sitTime>waitTime);
		
		closeUpAlpha = Mathf.SmoothDamp (closeUpAlpha, sitting*maxAlpha*(sitCloseup?1:0), ref zVelocity, smoothTime);
		if(closeUpAlpha>0){
			closeCamera.enabled=true;
			renderer.enabled=true;
			Color materialColor=renderer.material.color;
			materialColor.a=closeUpAlpha;
			renderer.material.color=materialColor;
			// The close camera follows the avatar at a fixed offset and is not rotated here.
			closeCamera.transform.position=avatar.position+new Vector3(distX,distY,distZ);
			GetComponent<CameraOverlay>().enabled=true;
		} else {
			closeCamera.enabled=false;
			renderer.enabled=false;
			GetComponent<CameraOverlay>().enabled=false;
		}
	}
}
