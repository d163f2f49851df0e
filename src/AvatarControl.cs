/*
 * Moves and turns the avatar's character controller from input while the avatar stands. Each
 * frame, Update copies sitting from the AvatarAnimation on the "Avatar" object. walk then turns
 * the body, using the turn clip's current frame from getFrame, and moves it at the speed of the
 * walk variant that component chose.
 */
using UnityEngine;

public class AvatarControl : MonoBehaviour {
    public float walkSpeed = -0.3f;
    public UnityScript.Lang.Array walkSpeeds;
    public int rotateSpeed = 40;
    public int sitting = 0;
    public int aniFrame = 0;
    public int walkStart = 0;
    public int walkEnd = 25;
    public GameObject avatar;

    public void Start() {
        walkSpeeds = new UnityScript.Lang.Array(new object[] { -0.3f, -0.36375f, -0.329375f });
    }

    public void Update() {
        sitting = GameObject.Find("Avatar").GetComponent<AvatarAnimation>().sitting;
        walk();
    }

    public void walk() {
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
        if (sitting == 0) {
            var directionX = Input.GetAxis("Horizontal");
            string directionName;
            if (directionX < 0) {
                directionName = "turn left";
            }
            else {
                directionName = "turn right";
            }
            getFrame(directionName);
            bool walking = Input.GetAxis("Vertical") != 0;
            // Frames 21 to 69 of the turn clip count as mid-turn, which lets rotation continue at
            // full rate without forward input; walking halves the rate.
            bool midTurn = (aniFrame > 20) && (aniFrame < 70);
            if (walking || midTurn) {
                float multiplier;
                if (walking) {
                    multiplier = 0.5f;
                }
                else multiplier = 1;
                transform.Rotate(0, directionX  * rotateSpeed * multiplier * Time.deltaTime, 0);
            }
        }
        if (sitting == 0) {
            // Speeds are indexed by AvatarAnimation's currentWalkNum, so both lists must keep the
            // same order. The negative values move the body along its negative forward axis for
            // positive input.
            walkSpeed = (float)walkSpeeds[GameObject.Find("Avatar").GetComponent<AvatarAnimation>().currentWalkNum];
            var forward = transform.TransformDirection(Vector3.forward);
            var curSpeed = Input.GetAxis("Vertical") * walkSpeed;
            if (Application.isEditor) {
                if (Input.GetKey("right shift")) curSpeed *= 10;
            }
            // SimpleMove takes a speed per second and applies gravity itself.
            controller.SimpleMove(forward * curSpeed);
        }
    }

    public void getFrame(string aniName) {
        var animationLength = avatar.animation[aniName].length;
        var animationTime = avatar.animation[aniName].time;
        var loops = Mathf.Floor(animationTime / animationLength);
        // Wraps the clip time into a single loop and converts it at 25 frames per second; for
        // example, time 2.5 with length 1 gives 0.5 and frame 12.
        aniFrame = (int)Mathf.Floor((animationTime - (loops * animationLength)) * 25);

    }
}
