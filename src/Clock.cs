/*
 * Rings the attached audio source as a clock chime. On each new hour it dings every five seconds
 * until the count reaches the hour, and on minutes 15, 30 and 45 it allows at most a single ding.
 */
using UnityEngine;

public partial class Clock : MonoBehaviour { 
	private object date;
	private int hours=-1;
	private int minutes=-1;
	private int seconds=-1;
	private float thisInterval=0.0f;
	private int previoushours=-1;
	private int previousminutes=-1;
	private int previousseconds=-1;
	public bool chime=false;
	public int chimecount=0;
	public bool quarter=false;
	public int minuteOffset=0;
	
	public void Start() {
		// Saving the values read here means the first Update compares against them instead of the
		// initial -1.
		getTime();
		previousTime();
	}
	public void Update() {
		getTime();
		if(hours!=previoushours){
			chime=true;
			chimecount=0;
		}
		if(minutes!=previousminutes){
			quarter=(minutes==15||minutes==30||minutes==45);
			if(quarter)chime=true;
		}
		if(chime){
			if(seconds!=previousseconds){
				// Seconds 10 gives 2 and rings, while 12 gives 2.4 and stays silent.
				thisInterval=seconds*0.2f;
				if(thisInterval==Mathf.Round(thisInterval)){ // dit interval is een geheel getal
					audio.Play();
					chimecount++;
					Debug.Log("ding");
				}
			}
			if(quarter){
				chime=false;
				quarter=false;
			}
			if(chimecount>=hours)chime=false;
		}
		previousTime(); // aan eind update van tick
	}
	public void previousTime(){
		previoushours=hours;
		previousminutes=minutes;
		previousseconds=seconds;
	}
	
	public void showTime(){
		string h = hours.ToString();
		string m = minutes.ToString();
		string s = seconds.ToString();
		Debug.Log(h+":"+m+":"+s);
	}
}
