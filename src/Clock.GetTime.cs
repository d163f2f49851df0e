/*
 * Stores the local time plus minuteOffset as date, a 1 to 12 hour, minutes and seconds.
 */
using UnityEngine;

public partial class Clock : MonoBehaviour { 
	public void getTime(){
		System.DateTime now=System.DateTime.Now.AddMinutes(minuteOffset);
		date=now;
		hours=now.Hour%12;
		if(hours==0)hours=12; // a church clock strikes 1 to 12
		minutes=now.Minute;
		seconds=now.Second;
	}
}
