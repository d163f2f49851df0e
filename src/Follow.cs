/*
 * Moves this camera along z behind the avatar and blends field of view, height, distance and pitch
 * from the chapel settings to the gate settings as the avatar goes from z 0 to 30. It also pulls
 * back when the avatar sits long or strays sideways.
 */
using UnityEngine;

public class Follow : MonoBehaviour {
	public Transform target; 
	public float zDistance = 3.0f; 
	public float lag = 0.5f; 
	public float smoothTime=0.3f;
	public float zoomTime=0;
	public float maxZoom=4;
	public float zoomOut=0; 
	public float waitTime=30;
	private float zVelocity=0.0F;
	public float sideLimit=2;
	public float sideMotion=0;
	public float sideZoomFactor=3;
	public float maxSideZoom=5;
	public int chapelFoV=40;
	public int gateFoV=60;
	public Vector3 chapelPosition=new Vector3(0,1,5);
	public Vector3 gatePosition=new Vector3(0,1.8f,3);
	public Vector3 cameraPos=new Vector3(0,0,0);
	public float chapelRotation=0;
	public float gateRotation=5;
	public float pathPosition=0;
	private float zDistanceVelocity=0f;
	
	public void Start () {
	}
	public void Update () {
		float targetZ = target.transform.position.z;
		float myZ = transform.position.z;
		zoomTime=GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitTime;
		sideMotion=Mathf.Abs(target.transform.position.x);
		// Lerp clamps this to 0..1. At z 15 the FoV is 50, cameraPos is (0, 1.4, 4) and the pitch
		// is 2.5.
		pathPosition=targetZ/30;
		camera.fieldOfView=Mathf.Lerp(chapelFoV,gateFoV,pathPosition);
		cameraPos=Vector3.Lerp(chapelPosition,gatePosition,pathPosition);
		zDistance=cameraPos.z;
		// The sitting zoom takes priority over the sideways zoom: sitTime 50 gives 2, and
		// otherwise an x of 3 gives (3-2)*3 = 3.
		if(zoomTime>waitTime) zoomOut=Mathf.Clamp((zoomTime-waitTime)*.1f, 0, maxZoom);
		else if (sideMotion>sideLimit)zoomOut=Mathf.Min((sideMotion-sideLimit)*sideZoomFactor,maxSideZoom);
		else zoomOut=0;
		
		// Calculate the camera's position
		float myZTarget = targetZ + zDistance + zoomOut;
		float z = Mathf.SmoothDamp (myZ, myZTarget, ref zVelocity, smoothTime); 
		
		Vector3 position=transform.position;
		position.z = Mathf.Min(42,z);
		position.y=cameraPos.y;
		transform.position=position;
		transform.rotation=Quaternion.Euler(Mathf.Lerp(chapelRotation,gateRotation,pathPosition),180,0);
	}
}
