/*
 * Flies a bird between the children of the "BirdTargets" object. selectTarget picks the next spot
 * and records the flight's start point, length and arc height. Update moves the bird along that
 * flight while flying, then lands it and waits for a random take-off.
 */
using UnityEngine;

public class BirdMotion : MonoBehaviour {
    public float birdSpeed = 3;
    private UnityScript.Lang.Array targets = new UnityScript.Lang.Array();
    private Transform target;
    private Vector3 targetPosition;
    public float dist = 0.0f;
    public bool flying = true;
    public int randomSpot = 0;
    public float startY = 0.0f;
    public float endY = 0.0f;
    public Vector3 startSpot = new Vector3(0.0f,0.0f,0.0f);
    public float stretch = 0.0f;
    public float topY = 0.0f;
    public float waydone = 0.0f;
    public float fraction = 0.0f;
    public float flightTop = 0.0f;
    
    public void Start() {
        foreach (Transform spot in GameObject.Find("BirdTargets").transform) targets.Add(spot);
        selectTarget();
    }

    public void Update () {
        if (flying) {
            // Distance is measured before this frame's move, so landing is detected one frame
            // after the bird arrives.
            dist = Vector3.Distance(targetPosition, transform.position);

            // Progress grows by deltaTime / (0.3 × distance), so a flight lasts 0.3 seconds per
            // unit of distance; for example, 10 units take 3 seconds.
            var distCovered = (Time.deltaTime/(stretch*0.3f));
            fraction = Mathf.Clamp01( (fraction + distCovered) );

            transform.position = Vector3.Lerp(startSpot, targetPosition, fraction);
            // The sine arc adds 0 at both ends and flightTop at the midpoint.
            waydone = Mathf.Sin(fraction * Mathf.PI);
            var currY = Mathf.Lerp(startY, endY, fraction) + (waydone * flightTop);
            Vector3 currentPosition = transform.position;
            currentPosition.y = currY;
            transform.position = currentPosition;
            transform.LookAt(targetPosition);

            if (dist < 0.05f) {
                transform.position = targetPosition;
                selectTarget();
                flying = false;
            }

        }
        else if (Random.value < 0.2f * Time.deltaTime) flying = true;
    }

    public void selectTarget() {
        var oldRandom = randomSpot;
        // Integer Random.Range excludes the maximum. A repeat of the last index steps to the next
        // one, wrapping to 0, so with two or more targets the bird always changes spot.
        randomSpot = Random.Range(0,targets.length);
        if (oldRandom == randomSpot) {
            if (randomSpot < targets.length - 1) randomSpot++;
            else randomSpot = 0;
        }
        target = (Transform)targets[randomSpot];
        targetPosition = target.position;
        // Picks a landing point within plus or minus the target's scale in x and z.
        targetPosition.x = target.position.x + Random.Range(target.localScale.x * -1, target.localScale.x);
        targetPosition.z = target.position.z + Random.Range(target.localScale.z * -1, target.localScale.z);
        startY = transform.position.y;
        endY = target.position.y;
        topY = startY + 2;
        startSpot = transform.position;
        stretch = Vector3.Distance(targetPosition, startSpot);
        fraction = 0;
        flightTop = Random.Range(0.5f, 2);
    }
}
