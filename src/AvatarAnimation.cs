/*
 * Drives the avatar's animation from player input and its position relative to a bench. Update
 * runs a three-state machine on sitting: at 0 the avatar stands, walks or turns; at 1 it sits,
 * with breathing, idle motions and a song that fades in; at -1 it plays the get-up clip and then
 * returns to 0. AvatarControl reads sitting and currentWalkNum each frame to decide movement.
 * LateUpdate adds a head turn toward the bench on top of the animated pose, and layer-1 one-shot
 * clips are faded out by cross-fading the "empty" clip.
 */
using UnityEngine;

public class AvatarAnimation : MonoBehaviour {
    public Transform bench;
    private float myAngle = 66.6f;
    private float sitAngle = 0.01f;
    public int sitting = 0;
    private float waitTime = 0.0f;
    private int sitDelay = 3;
    public float sitTime = 0.0f;
    public float songTime = 0.0f;
    private float smoothFactor = 3.0f;
    private float xDiff = 66.6f;
    private float zDiff = 66.6f;
    public int readyToSit = 0;
    public int headRot = 70;
    public float lookFactor = 0.0f;
    private float walkTime = 0.0f;
    private float idleTime = 0.0f;
    /// <summary>
    /// Walk clip names. Index 0 is the default walk, and currentWalkNum indexes both this list and
    /// AvatarControl's speed list in the same order.
    /// </summary>
    private UnityScript.Lang.Array walks;
    public string currentWalk = "nothing";
    public int currentWalkNum = 0;
    private float yVelocity = 0.0f;
    private float lookVelocity = 0.0f;
    private float songVelocity = 0.0f;
    public GameObject head;
    public float songVolume;
    public float songMaxVolume = 0.7f;
    public int songStart = 5;
    public bool songHasPlayed = false;
    public float idleMotionTime = 0.0f;
    public GameObject avatar;
    public bool debugLog = false;
    private float breatheLoop = 0.0f;
    private float breatheInterval = 3.0f;
    public float breatheSpeed = 1.0f;
    public float breatheTarget = 1.0f;
    private float breatheVelocity = 0.0f;
    public float breatheTime = 1.0f;

    public void Start() {
        walks = new UnityScript.Lang.Array(new object[] { "walk normal", "walk head up", "walk head down" });
        startWalk();
        // Base clips loop. One-shot clips sit on layers 1 and 2 so they blend over the looping
        // base, with "get up" on the highest layer.
        avatar.animation.wrapMode = WrapMode.Loop;
        avatar.animation["sit down"].wrapMode = WrapMode.Once;
        avatar.animation["sit down"].layer = 1;
        avatar.animation["get up"].wrapMode = WrapMode.Once;
        avatar.animation["get up"].layer = 2;
        avatar.animation["halt"].wrapMode = WrapMode.Once;
        avatar.animation["halt"].layer = 1;
        avatar.animation["empty"].wrapMode = WrapMode.Once;
        avatar.animation["empty"].layer = 1;
        avatar.animation["idle1"].wrapMode = WrapMode.Once;
        avatar.animation["idle1"].layer = 1;
        avatar.animation["idle2"].wrapMode = WrapMode.Once;
        avatar.animation["idle2"].layer = 1;
        avatar.animation["sit1"].wrapMode = WrapMode.Once;
        avatar.animation["sit1"].layer = 1;
        avatar.animation["sit2"].wrapMode = WrapMode.Once;
        avatar.animation["sit2"].layer = 1;
        avatar.animation["turn left"].speed = 2;
        avatar.animation["turn right"].speed = 2;
        avatar.animation.Stop();
        avatar.animation.Play("idle");
    }

    public void Update() {
        walkTime += Time.deltaTime;
        // Cleared each frame and set again only while the avatar stands aligned at the bench.
        readyToSit = 0;
        if (sitting == 1) {
            irregularBreathe();
            if (debugLog) Debug.Log("sitting"); 
            sitTime += Time.deltaTime;
            // Once more than one second of sitting has passed, the looping sit clip replaces the
            // sit-down clip.
            if (sitTime > 1 && avatar.animation.IsPlaying("sit down")) {
                if (debugLog) Debug.Log("adding sit");
                avatar.animation.CrossFade("sit");
            }
            if (sitTime > songStart) {
                idleMotion("sit",10);
                // After songStart seconds seated, the volume eases toward songMaxVolume over
                // roughly five seconds. songHasPlayed limits the song to one start per sitting.
                songVolume = Mathf.SmoothDamp(songVolume, songMaxVolume, ref songVelocity, 5);
                audio.volume = songVolume;
                if (!audio.isPlaying && songHasPlayed == false) {
                    songHasPlayed = true;
                    audio.Play();
                    songTime = 0;
                }
            }
            // Turns the body toward the bench's rotation, closing a fraction of deltaTime times 3
            // of the gap each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, bench.rotation, Time.deltaTime * smoothFactor);
            if (avatar.animation.IsPlaying("sit") || avatar.animation.IsPlaying("sit down")) {
                if (Input.GetAxis("Vertical") > 0.2f) {
                    avatar.animation.CrossFade("get up");
                    if (debugLog) Debug.Log("get up");
                    sitting = -1;
                }
            }
        }
        else if (sitting == -1) {
            songHasPlayed = false;
            removeLayer1();
            if (debugLog) Debug.Log("getting up");
            // Idle fades in only once the get-up clip is fully weighted, and the state returns to
            // standing once that clip stops playing.
            if (avatar.animation["get up"].weight >= 1) {
                if (debugLog) Debug.Log("adding idle");
                avatar.animation.CrossFade("idle");
            }
            if (!avatar.animation.IsPlaying("get up")) {
                sitting = 0;
            }
        }
        else {
            sitTime = 0;
            if (audio.isPlaying) {
                // While the avatar stands, the song fades by 0.1 per second and stops once the
                // volume drops below zero.
                songVolume -= Time.deltaTime * 0.1f;
                audio.volume = songVolume;
                if (songVolume < 0) audio.Stop();  
            }
            if (Input.GetAxis("Vertical") > 0.2f) {
                if (debugLog) Debug.Log("walk");
                // A new walk is started when the current walk clip is not playing. Otherwise,
                // FootSteps' frame counter passing 30 triggers a fresh pick mid-stride.
                if (avatar.animation.IsPlaying(currentWalk) == false) {
                    startWalk();
                }
                else {
                    if (GameObject.Find("Sounds").GetComponent<FootSteps>().aniFrame > 30) {
                        if (debugLog) Debug.Log("new anim");
                        chooseWalk();
                    }
                }
                avatar.animation.CrossFade(currentWalk, 0.8f);
                waitTime = 0;
            }
            else if (Input.GetAxis("Vertical") < -0.2f) {
                avatar.animation.CrossFade("walk backwards");
                if (debugLog) Debug.Log("walk backwards");
                waitTime = 0;
                removeLayer1();
            }
            else {
                // On the first idle frame, the halt clip plays with chance walkTime / 5. For
                // example, 2 seconds of walking gives 40 percent, and 5 or more seconds makes it
                // certain.
                if ((idleTime == 0) && (Random.value < walkTime / 5)) avatar.animation.CrossFade("halt", 0.8f);
                // walkTime grows every frame at the top of Update, so resetting it here makes it
                // the time since the last idle frame.
                walkTime = 0;
                idleTime += Time.deltaTime;
                avatar.animation.CrossFade("idle", 0.8f);
                if (Input.GetAxis("Horizontal") > 0.2f) {
                    removeLayer1();
                    avatar.animation.CrossFade("turn right");
                    if (debugLog) Debug.Log("turn right");
                }
                else if (Input.GetAxis("Horizontal") < -0.2f) {
                    removeLayer1();
                    avatar.animation.CrossFade("turn left");
                    if (debugLog) Debug.Log("turn left");
                }
                else {
                    idleMotion("idle",4);
                    if (debugLog) Debug.Log("idle");
                    xDiff = Mathf.Abs(bench.position.x - transform.position.x);
                    zDiff = Mathf.Abs(bench.position.z - transform.position.z);
                    // The sit zone lies within 1 unit in x and 0.2 in z of the bench.
                    if (xDiff < 1.0f && zDiff < 0.2f) { 
                        // Compares the y components of the two rotation quaternions. A difference
                        // near 0 or near 2 both count as aligned, since q and -q describe the same
                        // rotation.
                        myAngle = Mathf.Abs(bench.rotation.y - transform.rotation.y);
                        if (myAngle < sitAngle || myAngle > (2 - sitAngle)) {
                            readyToSit = 1;
                            if (debugLog) Debug.Log("ready to sit");
                            waitTime += Time.deltaTime;
                            // Standing aligned for more than sitDelay seconds starts sitting;
                            // misalignment resets the wait.
                            if (waitTime > sitDelay) {
                                //do sit down
                                avatar.animation.CrossFade("sit down");
                                sitting = 1;
                                waitTime = 0;
                                if (debugLog) Debug.Log("sit down");
                            }
                        }
                        else waitTime = 0;
                    }
                }
            } 
        }
        if (audio.isPlaying) songTime += Time.deltaTime;
    }

    public void LateUpdate() {
        int lookAtBench; 
        // Sets the target head turn: 0 while sitting or getting up, otherwise readyToSit signed by
        // which side of the bench the avatar is on in x.
        if (sitting != 0) {
            lookAtBench = 0;
        } 
        else if (bench.position.x - transform.position.x < 0) {
            lookAtBench = readyToSit;
        }
        else {
            lookAtBench = readyToSit * -1;
        }
        lookFactor = Mathf.SmoothDamp(lookFactor, lookAtBench, ref lookVelocity, 0.7f);
        // Runs in LateUpdate so the extra rotation lands after animation has posed the head. A
        // full lookFactor adds 70 degrees on x and 14 on y.
        head.transform.Rotate(headRot * lookFactor, (headRot * lookFactor)*0.2f, 0);
    }

    public void chooseWalk() {
        if (debugLog) Debug.Log("choose walk");
        // After more than 5 seconds of walking, a variant is chosen as 1 plus the floor of a
        // random value times 2; for example, 0.7 gives index 2. Otherwise the default walk is
        // used.
        if (walkTime > 5) {
            currentWalkNum = (int)(1 + Mathf.Floor(Random.value * (walks.length - 1)));
        }
        else currentWalkNum = 0;
        currentWalk = (string)walks[currentWalkNum];
    }

    public void startWalk() {
        if (debugLog) Debug.Log("start walk");
        removeLayer1();
        // Resetting idleTime re-arms the one-time halt check for the next stop.
        idleTime = 0.0f;
        chooseWalk();
    }

    public void removeLayer1() {
        avatar.animation.CrossFade("empty");
    }

    /// <summary>
    /// Every interval seconds, with a chance of one half, cross-fades idleStyle plus 1 or 2, for
    /// example "idle1" or "sit2".
    /// </summary>
    public void idleMotion(string idleStyle, float interval) {
        idleMotionTime += Time.deltaTime;
        if (idleMotionTime > interval) {
            if (Random.value < 0.5f) avatar.animation.CrossFade(idleStyle + (Mathf.Floor(Random.Range(1,2.99f))));
            idleMotionTime = 0;
        }
    }

    /// <summary>
    /// Every three seconds, a 30 percent chance picks a new sit-loop speed between 0.1 and 1.1, and
    /// the clip speed eases toward it over breatheTime.
    /// </summary>
    public void irregularBreathe() {
        breatheLoop += Time.deltaTime;
        if (breatheLoop > breatheInterval){
            breatheLoop = 0;
            if (Random.value < 0.3f) breatheTarget = Random.Range(0.1f,1.1f); 
        }
        breatheSpeed = Mathf.SmoothDamp(breatheSpeed, breatheTarget, ref breatheVelocity, breatheTime);
        avatar.animation["sit"].speed = breatheSpeed;
    }
}
