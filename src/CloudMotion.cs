/*
 * Scrolls the floor's texture offset linearly with Time.time; with the defaults, after 100 seconds
 * the offset is (2, 1).
 */
using UnityEngine;

public class CloudMotion : MonoBehaviour {
	public float scrollSpeedX=0.02f;
	public float scrollSpeedY=0.01f;
	public GameObject floor;
	
	public void Update(){
		float offsetX = Time.time * scrollSpeedX;
		float offsetY = Time.time * scrollSpeedY;
		floor.renderer.material.mainTextureOffset=new Vector2(offsetX,offsetY);
	}
}
