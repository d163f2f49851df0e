/*
 * Renders this object's camera into a screen-sized texture and fades that texture in as a
 * full-screen GUI box once the avatar has sat longer than waitTime. Every OnGUI call looks up the
 * avatar's sitting and sitTime by name, and these drive a SmoothDamp on the box's alpha.
 */
using UnityEngine;

public class CloseUp : MonoBehaviour {
	public GUIStyle totStyle;
	public Transform avatarLocation; 
	public float distX=-0.51f;
	public float distY=1.16f;
	public float distZ=0.53f;
	public float rotY=0.9f;
	public float waitTime=20;
	private RenderTexture closeUpTexture;
	private float closeUpAlpha=0f;
	public float zVelocity=0.0F;
	public float smoothTime=3;
	public float maxAlpha=0.7f;
	
	public void Start(){
		closeUpTexture=new RenderTexture(Screen.width,Screen.height,16);
		camera.targetTexture=closeUpTexture;
		camera.enabled=true;
	}
	public void OnGUI(){
		var sitting= GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitting;
		var sitTime= GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitTime;
		bool sitCloseup=(sitTime>waitTime);
		
		closeUpAlpha = Mathf.SmoothDamp (closeUpAlpha, sitting*maxAlpha*(sitCloseup?1:0), ref zVelocity, smoothTime);
		
		Color guiColor=GUI.color;
		guiColor.a=closeUpAlpha;
		GUI.color=guiColor;
		if(closeUpAlpha>0){
			transform.position=avatarLocation.position+new Vector3(distX,distY,distZ);
			Quaternion rotation=transform.rotation;
			// Writes the raw quaternion y component, not an angle in degrees.
			rotation.y=rotY;
			transform.rotation=rotation;
			GUI.Box(new Rect(0,0,closeUpTexture.width,closeUpTexture.height),closeUpTexture,totStyle);
		}
	}
}
