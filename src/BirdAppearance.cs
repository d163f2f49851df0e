/*
 * Picks a random plumage texture for a bird's flying and sitting meshes at start.
 */
using UnityEngine;

public class BirdAppearance : MonoBehaviour {
    public Texture redbreastFlyTX;
    public Texture redbreastSitTX;
    public Texture sparrowFlyTX;
    public Texture sparrowSitTX;

    public void Start() {
        GameObject flyBird = GameObject.Find("/" + name + "/Armature_Fly/Bird_Flying");
        GameObject sitBird = GameObject.Find("/" + name + "/Armature_Sit/Bird_Sitting");
        // Redbreast is chosen 30 percent of the time. A second draw gives sparrow to half the
        // rest, 35 percent overall, and the remaining 35 percent keep the default texture.
        if (Random.value < 0.3f) {
            flyBird.renderer.material.mainTexture = redbreastFlyTX;
            sitBird.renderer.material.mainTexture = redbreastSitTX;
        }
        else if (Random.value < 0.5f) {
            flyBird.renderer.material.mainTexture = sparrowFlyTX;
            sitBird.renderer.material.mainTexture = sparrowSitTX;
        }
    }

    public void Update() {

    }
}
