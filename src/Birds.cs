/*
 * Clones the scene's "Bird" object ten times at start and names the copies Bird0 to Bird9. It
 * scatters them at random x and z positions at height 0.1 and turns off shadow receiving on each
 * copy's flying and sitting meshes.
 */
using UnityEngine;

public class Birds : MonoBehaviour {
    private GameObject bird;

    public void Start() {
        bird = GameObject.Find("Bird");
        for (var i = 0; i < 10; i++) {
            var thisB = Object.Instantiate(
                bird, //bird
                new Vector3(20 - (Random.value * 40), 0.1f, 5 + (Random.value * 30)), //position
                Quaternion.identity //rotation
            );
            thisB.name = "Bird" + i;
            // The per-copy name lets Find reach each copy's meshes by path.
            var thisBflyGO = GameObject.Find(thisB.name + "/Armature_Fly/Bird_Flying");
            thisBflyGO.renderer.receiveShadows = false;
            var thisBsitGO = GameObject.Find(thisB.name + "/Armature_Sit/Bird_Sitting");
            thisBsitGO.renderer.receiveShadows = false;
        }
    }

    public void Update() {

    }
}
