/*
 * Plays random footstep sounds on chosen frames of the avatar's animations. Update reads the
 * current walk name, getFrame turns that clip's time into a 25 fps frame, and playRandomStep is
 * called on step frames. When no walk frame is found, it checks the turn and backwards clips at
 * turnVolume instead.
 */
using UnityEngine;
using UnityScript.Lang;

public class FootSteps : MonoBehaviour {
	public GameObject avatar;
	public AudioClip step1;
	public AudioClip step2;
	public AudioClip step3;
	public AudioClip step4;
	public AudioClip step5;
	public AudioClip step6;
	public AudioClip step7;
	public AudioClip step8;
	public AudioClip step9;
	public AudioClip step10;
	public float walkVolume=0.6f;
	public float turnVolume=0.3f;
	public float stepVolume=0.6f;
	public int curStep=0;
	public string currentWalk="bla";
	private Array steps;
	public int aniFrame=0;
	private bool newFrame=false;
	private System.Collections.Generic.Dictionary<string,int> lastFrames=new System.Collections.Generic.Dictionary<string,int>();
	
	public void Start(){
		steps=new Array(new object[]{step1, step2, step3, step4, step5, step6, step7, step8, step9, step10});
	}
	public void Update () {
		currentWalk=GameObject.Find("Avatar").GetComponent<AvatarAnimation>().currentWalk;
		// A frame of 0 counts as not walking, so it falls through to the turn checks.
		aniFrame=0;
		if(currentWalk!="nothing"){
			getFrame(currentWalk);
		}
		
		if(aniFrame>0){ // walk
			stepVolume=walkVolume;
			if(currentWalk=="walk normal"){
				if(aniFrame==19 || aniFrame==39)playRandomStep();
			} else {
				if(aniFrame==14 || aniFrame==24)playRandomStep();
			}
		} else {
			stepVolume=turnVolume;
			// Each getFrame call overwrites aniFrame and newFrame, so each check must follow its
			// own getFrame call.
			getFrame("turn left");
			if(aniFrame==35 || aniFrame==63)playRandomStep();
			getFrame("turn right");
			if(aniFrame==35 || aniFrame==63)playRandomStep();
			getFrame("walk backwards");
			if(aniFrame==18 || aniFrame==43)playRandomStep();
		}
	}
	public void playRandomStep(){
		// newFrame stops one frame number from sounding twice across updates, and 70% of step
		// frames make a sound.
		if(newFrame && Random.value<0.7f){
			curStep=(int)Mathf.Floor(Random.value*steps.length);
			AudioSource.PlayClipAtPoint (steps[curStep] as AudioClip, avatar.transform.position, stepVolume); 
		}
	}
	public void getFrame(string aniName){
		float overallClipTime=avatar.animation[aniName].length;
		float overallTime =  avatar.animation[aniName].time;
		// A length of 1.6 and a time of 3.5 give 2 loops, 0.3 seconds into the clip, which is
		// frame 7.
		float loopsCompleted = Mathf.Floor(overallTime / overallClipTime);
		aniFrame=(int)Mathf.Floor((overallTime - loopsCompleted * overallClipTime) * 25);
		newFrame=!lastFrames.ContainsKey(aniName) || lastFrames[aniName]!=aniFrame;
		lastFrames[aniName]=aniFrame;
	}
}
