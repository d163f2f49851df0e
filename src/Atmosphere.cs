/*
 * Tints the scene each frame from the avatar's walking position and a drifting cloud brightness.
 * walkColour blends two colours by the avatar's z position and scales the result by a cloud
 * factor. It then pushes that colour to the sun and close-up lights, the fog, the sky emission and
 * the shadow material. When called, correctColor copies three offsets into the main camera's
 * colour-correction effect.
 */
using UnityEngine;

public class Atmosphere : MonoBehaviour {
    public Color worldColour;
    public Color skyColour;
    public GameObject sky;
    public float worldR = 1.0f;
    public float worldG = 1.0f;
    public float worldB = 1.0f;
    public float worldA = 0.1f;
    public GameObject sun;
    public GameObject closeUpLight;
    public Material shadowMap;
    private Shader colorCorrection;
    public float offsetR = 0.0f;
    public float offsetG = 0.0f;
    public float offsetB = 0.0f;
    public Transform avatar;
    public int squareStart = 10;
    public float pathPosition = 1;
    /// <summary>
    /// Boxed Vector3 values set in Start and cast back in walkColour, so Start must run before the
    /// first walkColour call.
    /// </summary>
    public object pathColour;
    public object chapelColour;
    public float cloudTarget = 1.0f;
    public float cloudFactor = 1.0f;

    public void Start() {
        pathColour = new Vector3(1, 1, 1);
        chapelColour = new Vector3(1.5f, 1.5f, 1.5f);
    }

    public void Update() {
        walkColour();
    }

    public void walkColour() {
        float walkPos = avatar.position.z;
        // Vector3.Lerp clamps its factor to 0..1. For example, z = 5 with squareStart 10 gives 0.5
        // and colour (1.25, 1.25, 1.25), while z of 10 or more gives the path colour.
        pathPosition = walkPos / squareStart;
        Vector3 worldWalkColour = Vector3.Lerp((Vector3)chapelColour, (Vector3)pathColour, pathPosition);
        if (Random.value < 0.01f) {
            cloudTarget = Random.Range(0.4f, 0.6f);
        }
        // Moves the factor half of its remaining gap to the target per second, an exponential
        // ease. About 1 percent of frames pick a dim target.
        cloudFactor -= ((cloudFactor - cloudTarget) * (0.5f * Time.deltaTime));
        // Once the factor has eased to within 0.1 above the target, or below it, each frame has a
        // 10 percent chance of a bright target, so the light swings between dim and bright.
        if (cloudFactor <= (cloudTarget + 0.1f)) {
            if (Random.value < 0.1f) {
                cloudTarget = Random.Range(1.0f, 1.5f);
            }
        }
        worldWalkColour *= cloudFactor;
        worldR = worldWalkColour.x;
        worldG = worldWalkColour.y;
        worldB = worldWalkColour.z;
        worldColour = new Color(worldR, worldG, worldB);
        // Fog and sky use half the world colour, with the fixed worldA as alpha.
        skyColour = new Color(
            worldR * 0.5f, 
            worldG * 0.5f,
            worldB * 0.5f,
            worldA
        );
        // The shadow tint is the per-channel inverse of the world colour.
        Color shadowCol = new Color(1 - worldR, 1 - worldG, 1 - worldB);
        sun.light.color = worldColour;
        closeUpLight.light.color = worldColour;
        RenderSettings.fogColor = skyColour;
        shadowMap.SetColor("_Color", shadowCol);
        sky.renderer.material.SetColor("_Emission", skyColour);
    }

    public void correctColor() {
        GameObject
        .Find("Main Camera")
        .GetComponent<ColorCorrectionEffect>()
        .rampOffsetR = offsetR;

        GameObject
        .Find("Main Camera")
        .GetComponent<ColorCorrectionEffect>()
        .rampOffsetG = offsetG;

        GameObject
        .Find("Main Camera")
        .GetComponent<ColorCorrectionEffect>()
        .rampOffsetB = offsetB;
    }
}
