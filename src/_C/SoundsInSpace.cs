/*
 * Plays random one-shot clips around this object, at a volume tied to the shared ceiling and the
 * avatar's distance. Start fills the eight-clip list and takes this transform as the center. Each
 * Update eases soundVolume toward maxSXvolume from the Sounds component. Every interval seconds,
 * with chance probability, it plays one clip at a random point within spaceRadius.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class SoundsInSpace : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform centerPos;

	public int spaceRadius;

	public int interval;

	public float probability;

	public UnityEngine.Transform avatar;

	public int silentDistance;

	public float volumeFactor;

	public float distanceFactor;

	public UnityEngine.AudioClip sound1;

	public UnityEngine.AudioClip sound2;

	public UnityEngine.AudioClip sound3;

	public UnityEngine.AudioClip sound4;

	public UnityEngine.AudioClip sound5;

	public UnityEngine.AudioClip sound6;

	public UnityEngine.AudioClip sound7;

	public UnityEngine.AudioClip sound8;

	private UnityScript.Lang.Array sounds;

	public string soundName;

	public float silentTime;

	public float soundVolume;

	private float volumeVelocity;

	private float volumeDamp;

	public float targetVolume;

	public SoundsInSpace()
	{
		this.spaceRadius = 20;
		this.interval = 3;
		this.probability = 0.5f;
		this.silentDistance = 20;
		this.volumeFactor = 1f;
		this.distanceFactor = (float)1;
		this.soundName = "none";
		this.silentTime = (float)0;
		this.soundVolume = (float)0;
		this.volumeVelocity = (float)0;
		this.volumeDamp = (float)2;
		this.targetVolume = (float)0;
	}

	public virtual void Start(
		)
	{
		this.soundName = this.name;
		this.centerPos = this.transform;
		this.sounds = new UnityScript.Lang.Array(new object[] {
			this.sound1,
			this.sound2,
			this.sound3,
			this.sound4,
			this.sound5,
			this.sound6,
			this.sound7,
			this.sound8
		});
	}

	public virtual void Update(
		)
	{
		// Looks up the Sounds object every frame; the value is the ceiling that Sounds.Update
		// derives from the song volume.
		this.targetVolume = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Sounds").GetComponent("Sounds"), "maxSXvolume"));
		this.soundVolume = Mathf.SmoothDamp(this.soundVolume, this.targetVolume, ref this.volumeVelocity, this.volumeDamp);
		this.silentTime = this.silentTime + UnityEngine.Time.deltaTime;
		bool flag = this.silentTime > this.interval;
		if (flag)
		{
			bool flag2 = UnityEngine.Random.value < this.probability;
			if (flag2)
			{
				float index = Mathf.Floor(UnityEngine.Random.value * this.sounds.length);
				object soundToPlay = this.sounds[(int)index];
				UnityEngine.Vector3 soundSpawnPosition = this.centerPos.position + UnityEngine.Random.insideUnitSphere * (float)this.spaceRadius;
				// Only the z gap counts; x and y differences are ignored.
				float soundDistanceFromAvatar = Mathf.Abs(this.avatar.position.z - this.centerPos.position.z);
				// Falls linearly to zero at silentDistance. With 20, a 5-unit gap gives (20-5)/20
				// = 0.75, and a gap of 20 or more gives 0, so no sound plays.
				this.distanceFactor = Mathf.Clamp01((this.silentDistance - soundDistanceFromAvatar) / this.silentDistance);
				bool flag3 = this.distanceFactor > 0;
				if (flag3)
				{
					AudioSource.PlayClipAtPoint((UnityEngine.AudioClip)RuntimeServices.Coerce(soundToPlay, typeof(UnityEngine.AudioClip)), soundSpawnPosition, this.soundVolume * this.distanceFactor * this.volumeFactor);
				}
			}

			// The timer resets whether or not a clip played.
			this.silentTime = (float)0;
		}
	}

	public virtual AudioSource PlayAudioClip(
		UnityEngine.AudioClip clip,
		UnityEngine.Vector3 position,
		float volume
		)
	{
		// Builds a temporary object with its own AudioSource and destroys it after the clip's
		// length, so the returned source lives only while the clip plays.
		UnityEngine.GameObject myGameObject = new UnityEngine.GameObject("One shot audio");
		myGameObject.transform.position = position;
		AudioSource source = (AudioSource)myGameObject.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.Play();
		UnityEngine.Object.Destroy(myGameObject, clip.length);
		return source;
	}

	public virtual void oldSoundObjectFunction(
		)
	{
		bool flag = !this.audio.isPlaying;
		if (flag)
		{
			// Multiplying by deltaTime keeps the chance per second near probability at any frame
			// rate; 0.5 at 60 frames per second is about 0.0083 per frame.
			bool flag2 = UnityEngine.Random.value < this.probability * UnityEngine.Time.deltaTime;
			if (flag2)
			{
				// Moves the object to a random point within spaceRadius of the center before
				// playing its own clip.
				this.transform.position = this.centerPos.position + UnityEngine.Random.insideUnitSphere * (float)this.spaceRadius;
				this.audio.Play();
			}
		}

		this.targetVolume = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Sounds").GetComponent("Sounds"), "maxSXvolume"));
		this.audio.volume = Mathf.SmoothDamp(this.audio.volume, this.targetVolume, ref this.volumeVelocity, this.volumeDamp);
	}

	public virtual void Main(
		)
	{
	}
}
