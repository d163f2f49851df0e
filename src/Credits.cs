/*
 * Plays an opening title sequence. Start fills arrays indexed by line, and OnGUI advances one line
 * each time creditsTime passes that line's start, starting GUIFade up to maxAlpha. The line's
 * texture is drawn while guiAlpha is positive, a fade to zero starts once it has been held at
 * maxAlpha long enough, and after the last line the component disables itself.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class Credits : MonoBehaviour {
	public GUIStyle creditsStyle;
	public Texture totTexture;
	public Texture titleTexture;
	public Texture authorTexture;
	public Texture instructTexture;
	public float creditsTime=0;
	public Array creditsLines;
	public Array creditsStart;
	public int currentLine=0;
	public string creditsText=""; 
	public float maxAlpha=1;
	public float maxTime=0;
	public Array lineTimes;
	public Array creditsPositions;
	public Array textures;
	public Array creditsY;
	private float guiAlpha;
	public Material textMaterial;
	public float textureHeight=0;
	private bool nofade=true;
	
	public void Start(){
		textures=new Array(new object[]{totTexture,totTexture,titleTexture,authorTexture,instructTexture}); 
		creditsLines=new Array();
		creditsLines[0]="";
		creditsLines[1]="Northwind Studio presents";
		creditsLines[2]="";
		creditsLines[3]="by Jane Doe & John Roe";
		creditsLines[4]="Press ESC for credits and instructions.";
		creditsPositions=new Array();
		// Cast to TextAnchor, the values 1, 4 and 7 give UpperCenter, MiddleCenter and
		// LowerCenter.
		creditsPositions[0]=1;
		creditsPositions[1]=1;
		creditsPositions[2]=4;
		creditsPositions[3]=7;
		creditsPositions[4]=7;
		creditsY=new Array();
		creditsY[0]=0;
		creditsY[1]=Screen.height*-.4f;
		creditsY[2]=0;
		creditsY[3]=Screen.height*.4f;
		creditsY[4]=Screen.height*.4f;
		creditsStart=new Array();
		creditsStart[0]=20;
		creditsStart[1]=40;
		creditsStart[2]=60;
		creditsStart[3]=80;
		creditsStart[4]=100;
		lineTimes=new Array();
		lineTimes[0]=0;
		lineTimes[1]=5;
		lineTimes[2]=10;
		lineTimes[3]=5;
		lineTimes[4]=5;
		
	}
	public void OnGUI(){ 
		creditsTime+=Time.deltaTime;
		if(creditsTime>System.Convert.ToSingle(creditsStart[currentLine])){
			if(currentLine<creditsLines.length-1){
				currentLine++;
				creditsText=creditsLines[currentLine] as string;
				creditsStyle.alignment=(TextAnchor)(int)creditsPositions[currentLine];
				StartCoroutine(GUIFade(0,maxAlpha,2));
			} else {
				enabled=false;
				guiAlpha=0;
			}
		}
		Color guiColor=GUI.color;
		guiColor.a=guiAlpha;
		GUI.color=guiColor;
		if(guiAlpha>0){
			if(nofade){
				// Fits the texture to the screen width while keeping its aspect, and the .001
				// terms avoid division by zero. For example, a 512x128 texture on a 1024-wide
				// screen gives 255, because the product lands just under 256.
				textureHeight=Mathf.Floor((Screen.width+.001f)/(((Texture)textures[currentLine]).width+.001f)*((Texture)textures[currentLine]).height);
				float textureY;
				if(currentLine<2)textureY=Screen.height*.05f;
				else if(currentLine==2)textureY=Screen.height*.5f-textureHeight*.5f;
				else textureY=Screen.height*.95f-textureHeight;
		    	Graphics.DrawTexture(new Rect(0,textureY,Screen.width,textureHeight),(Texture)textures[currentLine]);
			}else GUI.DrawTexture(new Rect(0,System.Convert.ToSingle(creditsY[currentLine]),Screen.width,Screen.height),(Texture)textures[currentLine],ScaleMode.ScaleToFit,true,0);
		}
		if(guiAlpha==maxAlpha){
			maxTime+=Time.deltaTime;
			if(maxTime>System.Convert.ToSingle(lineTimes[currentLine]))StartCoroutine(GUIFade(maxAlpha,0,2));
		}else maxTime=0;
	}
}
