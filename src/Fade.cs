/*
 * Draws a full-screen fade box whose alpha follows the avatar's z. It first fades down from
 * opaque, then darkens between fadeStart and quitSpot. Past quitSpot it fades to opaque and shows
 * an end screen with quit and restart buttons, plus a buy button outside the full version.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	public float fadeSpeed=0.15f;
	public GUIStyle totStyle;
	public Transform avatarPos; 
	public int fadeStart=35;
	public int quitSpot=39;
	public float fadeVal=1;
	private int fadeDir=-1;
	private float avatarFade=1;
	private float avatarZ=0f;
	public bool askToQuit=false;
	public Texture fadeTexture;
	public Texture totUrl;
	public Texture buyTexture;
	private bool nofade=true;
	private bool fullVersion=false;
	
	public void Start () {
		setAvatarZ();
		setAvatarFade();
		fullVersion=GameObject.Find("Avatar").GetComponent<Death>().fullVersion;
	}
	public void OnGUI(){ 
		fullVersion=GameObject.Find("Avatar").GetComponent<Death>().fullVersion;
		if (fadeDir != 0) {
			fadeVal += Time.deltaTime * fadeSpeed * fadeDir;
			// When the avatar starts before fadeStart, avatarFade is negative, so this opening
			// fade runs below zero before stopping.
			if(fadeVal<=avatarFade){
				fadeVal = avatarFade;
				fadeDir=0;
			} else if (fadeDir == 1 && fadeVal>1.0f) {
				fadeVal=1.0f;
				Debug.Log("Quit Game");
				askToQuit=true;
				if(!Application.isEditor)
				Screen.showCursor=true;
			}
			drawFadeBox();
		} else {
			setAvatarZ();
			if(avatarZ>fadeStart) {
				// Setting fadeDir to 1 draws nothing on this call; the next call starts raising
				// fadeVal from its current value.
				if(avatarZ>quitSpot)fadeDir=1;
				else {
					setAvatarFade();
					fadeVal=avatarFade;
					drawFadeBox();
					
				}
				
			}
		}
	}
	public void setAvatarZ(){avatarZ=avatarPos.position.z;}
	/// <summary>
	/// With fadeStart 35 and quitSpot 39, z 37 gives (1 - 2/4) * 0.5 = 0.25 and z 39 gives 0.5.
	/// </summary>
	public void setAvatarFade (){avatarFade=(1-(quitSpot-avatarZ)/(quitSpot-fadeStart))*0.5f;}
	
	public void drawFadeBox(){
		Color guiColor=GUI.color;
		guiColor.a=fadeVal;
		GUI.color=guiColor;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height), "", totStyle);
		if(askToQuit){
			// Turns off the credits so they do not draw over the end screen.
			Credits cred = GameObject.Find("Interface/Credits").GetComponent<Credits>();
			cred.enabled=false;
			if(!fullVersion){
				if(nofade)Graphics.DrawTexture(new Rect(Screen.width*.5f-Screen.height*.5f,0,Screen.height,Screen.height), buyTexture);
				else GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), buyTexture,ScaleMode.ScaleToFit,true,0);
				if(GUI.Button(new Rect(Screen.width*.5f-128,Screen.height*.75f,256,32),"Buy the full version of The Graveyard")){
					Application.OpenURL("http://studio.example/TheGraveyard/buy.html");
					Application.Quit(); 
				} 
			}
			if(GUI.Button(new Rect(Screen.width*.5f-128,Screen.height-64,128,32),"Quit")) {
				Application.Quit(); 
			}
			if(GUI.Button(new Rect(Screen.width*.5f,Screen.height-64,128,32),"Restart")){
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
	}
		
}
