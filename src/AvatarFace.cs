/*
 * Animates eyelids, jaw and eyes with random timers. It runs in LateUpdate, after animation has
 * posed the face, so these angles override the animated pose each frame. Each feature keeps a loop
 * timer that, when it expires, may pick a new target by chance. The rotation then eases toward
 * that target every frame.
 */
using UnityEngine;

public class AvatarFace : MonoBehaviour {
    public Transform leftLid;
    public Transform rightLid;
    /// <summary>
    /// Lid z angles indexed by blink: 0 selects the first angle, 1 the blink angle.
    /// </summary>
    public UnityScript.Lang.Array blinkRot = new UnityScript.Lang.Array(new object[] { 260f, 290f });
    public int blink = 0;
    public float currentRot = 0;
    public float blinkVelocity = 0;
    public float blinkTime = 0.02f;
    public float loopTime = 0;
    public float intervalTime = 0.1f;
    public Transform jaw;
    public UnityScript.Lang.Array jawRotZ = new UnityScript.Lang.Array(new object[] { 258.1468f, 252.8268f });
    public int jawClosed = 0;
    private float jawRot = 258.1468f;
    private float jawVelocity = 0;
    private float jawTime = 0.5f;
    public float jawLoop = 0;
    public float jawInterval = 4;
    public Transform leftEye;
    public Transform rightEye;
    public float lookLoop = 0;
    public float lookInterval = 2;
    public Vector3 eyeRot = new Vector3(0, 0, -90);
    public Vector3 eyeTarget = new Vector3(0, 0, -90);
    public bool lookAt = false;

    public void Start() {
        currentRot = (float)blinkRot[blink];
    }

    public void LateUpdate() {
        blinkLids();
        closeMouth();
        lookEyes();
    }

    public void blinkLids() {
        loopTime += Time.deltaTime;
        // While the eyes are open, each 0.1 s check has a 10 percent chance to start a blink and
        // switches to 0.03 s checks. Once the lids are within 1 degree of the blink angle, each
        // check has a 50 percent chance to reopen, followed by 0.3 s checks.
        if (loopTime >= intervalTime) {
            loopTime = 0;
            if (blink == 0) {
                if (Random.value < 0.1f) {
                    blink = 1;
                    intervalTime = 0.03f;
                }
            }
            else if (Mathf.Abs(currentRot - (float)blinkRot[1]) < 1) {
                if (Random.value < 0.5f) {
                    blink = 0;
                    intervalTime = 0.3f;
                }
            }
        }
        // SmoothDampAngle eases across the 360-degree wrap; only the z component of each lid
        // changes.
        currentRot = Mathf.SmoothDampAngle(currentRot, (float)blinkRot[blink], ref blinkVelocity, blinkTime);
        Vector3 leftAngles = leftLid.localEulerAngles;
        leftAngles.z = currentRot;
        leftLid.localEulerAngles = leftAngles;
        Vector3 rightAngles = rightLid.localEulerAngles;
        rightAngles.z = currentRot;
        rightLid.localEulerAngles = rightAngles;
    }

    public void closeMouth() {
        jawLoop += Time.deltaTime;
        if (jawLoop >= jawInterval) {
            jawLoop = 0;
            // Every jawInterval seconds, a 30 percent chance flips jawClosed between 0 and 1.
            if (Random.value < 0.3f) jawClosed = Mathf.Abs(jawClosed - 1);
        }
        jawRot = Mathf.SmoothDampAngle(jawRot, (float)jawRotZ[jawClosed], ref jawVelocity, jawTime);
        Vector3 jawAngles = jaw.localEulerAngles;
        jawAngles.z = jawRot;
        jaw.localEulerAngles = jawAngles;

    }

    public void lookEyes() {
        lookLoop += Time.deltaTime;
        if (lookLoop >= lookInterval) {
            lookLoop = 0;
            // While looking away, each check has a 70 percent chance to return to the rest angle.
            // At rest, each check has a 30 percent chance to pick a random look target.
            if (lookAt) {
                if (Random.value < 0.7f) {
                    eyeTarget = new Vector3(0, 0, -90);
                    lookAt = false;
                }
            }
            else if (Random.value < 0.3f) {
                eyeTarget = new Vector3(Random.Range(-25,25), 0, Random.Range(-75,-100));
                lookAt = true;
            }
        }
        var lookSpeed = 5;
        // Closes 5 times deltaTime of the gap per frame, and both eyes share one angle.
        eyeRot = Vector3.Lerp(eyeRot, eyeTarget, Time.deltaTime * lookSpeed);
        leftEye.localEulerAngles = eyeRot;
        rightEye.localEulerAngles = eyeRot;
    }
}
