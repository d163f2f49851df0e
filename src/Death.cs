/*
 * Lets the sitting avatar die at random in the full version and remembers the death across runs in
 * the PlayerPrefs key Dead. In the editor the key is cleared, and dying is made quicker and
 * likelier.
 */
using UnityEngine;

public class Death : MonoBehaviour { 
	public bool dead=false;
	public bool fullVersion=false;
	public GameObject avatar;
	public bool startedDead=false;
	public float dieTime=0;
	public int dieInterval=10;
	public float dieProbability=0.03f;
	
	public void Start () {
		if(Application.isEditor){
			PlayerPrefs.SetInt("Dead",0);
			dieInterval=5;
			dieProbability=0.5f;
		} else {
			if(fullVersion && PlayerPrefs.GetInt("Dead")==1){
				dead=true;
				startedDead=true;
			}
		}
		
		// ClampForever makes dead and die hold their final pose instead of looping.
		avatar.animation["dead"].wrapMode=WrapMode.ClampForever;
		avatar.animation["die"].wrapMode=WrapMode.ClampForever;
		avatar.animation["die"].layer=2;
	}
	public void Update(){
		if(dead){
			if(transform.position.z>10){
				removeLife();
				transform.position=new Vector3(1.1f,0.1f,5);
				transform.rotation=Quaternion.Euler(0,180,0);
				avatar.animation.Play("dead");
			}
			// This runs even when the avatar was not moved, so the dead branch acts for only one
			// frame.
			GetComponent<Death>().enabled=false;
		} else {
			if(fullVersion){
				var sitTime=GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitTime;
				if(sitTime>10){
					dieTime+=Time.deltaTime;
					
					// With the defaults, each 10 seconds spent with sitTime above 10 gives one
					// roll, each with a 3% chance.
					if(dieTime>dieInterval){
						if(Random.value<dieProbability){
							avatar.animation.CrossFade("die");
							avatar.animation.CrossFade("empty");
							removeLife();
							dead=true;
						}
						dieTime=0;
					}
				} 
			} // else do nothing
		}
	}
	public void removeLife(){
		((Behaviour)GetComponent("AvatarControl")).enabled=false;
		((Behaviour)GetComponent("AvatarAnimation")).enabled=false;
		((Behaviour)GetComponent("AvatarFace")).enabled=false;
		PlayerPrefs.SetInt("Dead",1);
	}
}
