/*
 * Mixes ambience loops from the avatar's z position and ducks them while the avatar's song plays.
 * Start looks up the AudioSources by object name. Update first eases maxSXvolume, the shared
 * ceiling that SoundsInSpace also reads. It then derives inside and center levels from z and eases
 * each source toward its target, each with its own velocity field.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Sounds : UnityEngine.MonoBehaviour
{
	private AudioSource AmbienceInside;

	private AudioSource AmbienceOutside;

	private AudioSource AmbienceCenter;

	private AudioSource AmbienceWind;

	public UnityEngine.Transform avatarLocation;

	public float insideLevel;

	public float centerLevel;

	public float outsidePosition;

	public float insidePosition;

	public float centerStartPosition;

	public float centerPosition;

	private float dampVelocity;

	public float soundDamp;

	private AudioSource song;

	private float volumeVelocity;

	private float windVelocity;

	private float outsideVelocity;

	private float centerVelocity;

	public float maxSXvolume;

	private float windTime;

	private float windRandom;

	public Sounds()
	{
		this.insideLevel = (float)0;
		this.centerLevel = (float)0;
		this.outsidePosition = (float)40;
		this.insidePosition = (float)32;
		this.centerStartPosition = (float)15;
		this.centerPosition = (float)5;
		this.dampVelocity = (float)0;
		this.soundDamp = 0.1f;
		this.volumeVelocity = (float)0;
		this.windVelocity = (float)0;
		this.outsideVelocity = (float)0;
		this.centerVelocity = (float)0;
		this.maxSXvolume = (float)0;
		this.windTime = (float)0;
		this.windRandom = (float)0;
	}

	public virtual void Start(
		)
	{
		this.AmbienceOutside = (AudioSource)UnityEngine.GameObject.Find("AmbienceOutside").GetComponent(typeof(AudioSource));
		this.AmbienceInside = (AudioSource)UnityEngine.GameObject.Find("AmbienceInside").GetComponent(typeof(AudioSource));
		this.AmbienceCenter = (AudioSource)UnityEngine.GameObject.Find("AmbienceCenter").GetComponent(typeof(AudioSource));
		this.AmbienceWind = (AudioSource)UnityEngine.GameObject.Find("AmbienceWind").GetComponent(typeof(AudioSource));
		this.song = (AudioSource)UnityEngine.GameObject.Find("Avatar").GetComponent(typeof(AudioSource));
	}

	public virtual void Update(
		)
	{
		bool flag = this.song.audio.isPlaying;
		float sxTargetVolume;
		float sxDampTime;
		if (flag)
		{
			// A louder song means quieter ambience, never below 0.2; a song at volume 0.9 gives
			// 0.2, and at 0.5 gives 0.5.
			sxTargetVolume = Mathf.Clamp((float)1 - this.song.audio.volume, 0.2f, (float)1);
			sxDampTime = (float)1;
		}
		else
		{
			sxTargetVolume = (float)1;
			sxDampTime = 0.5f;
		}

		this.maxSXvolume = Mathf.SmoothDamp(this.maxSXvolume, sxTargetVolume, ref this.volumeVelocity, sxDampTime);
		// Zero beyond z 40 and one past z 32 with the defaults; z 36 gives (40-36)/8 = 0.5.
		this.insideLevel = Mathf.Clamp01((this.outsidePosition - this.avatarLocation.transform.position.z) / (this.outsidePosition - this.insidePosition));
		// Rises from 0 at z 15 to 1 at z 5; z 10 gives 0.5.
		this.centerLevel = Mathf.Clamp01((this.centerStartPosition - this.avatarLocation.transform.position.z) / (this.centerStartPosition - this.centerPosition));
		float outsideAmbienceVolume = Mathf.Clamp01((float)1 - this.insideLevel) * this.maxSXvolume;
		// Inside ambience fades out as the center level rises and is capped at a fifth of the
		// ceiling.
		float insideAmbienceVolume = this.insideLevel * ((float)1 - this.centerLevel) * this.maxSXvolume * 0.2f;
		float centerAmbienceVolume = this.centerLevel * this.maxSXvolume * 0.1f;
		this.AmbienceInside.volume = Mathf.SmoothDamp(this.AmbienceInside.volume, insideAmbienceVolume, ref this.dampVelocity, this.soundDamp);
		this.AmbienceOutside.volume = Mathf.SmoothDamp(this.AmbienceOutside.volume, outsideAmbienceVolume, ref this.outsideVelocity, this.soundDamp);
		this.AmbienceCenter.volume = Mathf.SmoothDamp(this.AmbienceCenter.volume, centerAmbienceVolume, ref this.centerVelocity, this.soundDamp);
		// Every 5 seconds a new random gust amount between 0 and 0.4 is drawn.
		this.windTime = this.windTime + UnityEngine.Time.deltaTime;
		bool flag2 = this.windTime > 5;
		if (flag2)
		{
			this.windRandom = UnityEngine.Random.Range((float)0, 0.4f);
			this.windTime = (float)0;
		}

		// Wind follows the inside level plus the gust, is scaled by the ceiling and is cut down by
		// the center level; Clamp01 keeps it between 0 and 1.
		float windAmbienceVolume = Mathf.Clamp01((insideAmbienceVolume * 0.2f + this.windRandom) * this.maxSXvolume - this.centerLevel);
		this.AmbienceWind.volume = Mathf.SmoothDamp(this.AmbienceWind.volume, windAmbienceVolume, ref this.windVelocity, (float)1);
	}

	public virtual void Main(
		)
	{
	}
}
