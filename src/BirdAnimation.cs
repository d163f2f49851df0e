/*
 * Finds the flying and sitting meshes under this object's own name path at start and stores them
 * in fields.
 */
using UnityEngine;

public class BirdAnimation : MonoBehaviour {
    public int flying = 0;
    private GameObject flyBird;
    private GameObject sitBird;
    private float maxSXvolume = 0.0f;

    public void Start() {
        flyBird = GameObject.Find("/" + name + "/Armature_Fly/Bird_Flying");
        sitBird = GameObject.Find("/" + name + "/Armature_Sit/Bird_Sitting");
    }
}
