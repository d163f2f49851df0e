// Stand-ins for the camera image effects that the scripts name (global namespace, as in Unity):
// GrayscaleEffect, NoiseEffect, GlowEffect and ColorCorrectionEffect of Unity's Standard Assets,
// and TotSoftBlurEffect. Image effects are rendering and are not rebuilt: these are plain
// behaviours with only the members that the scripts set.
using UnityEngine;

/// <summary>
/// Renders nothing, unlike the Standard Assets effect.
/// </summary>
public class GrayscaleEffect : MonoBehaviour {
}

public class NoiseEffect : MonoBehaviour {
}

public class GlowEffect : MonoBehaviour {
}

public class TotSoftBlurEffect : MonoBehaviour {
}

public class ColorCorrectionEffect : MonoBehaviour {
	public float rampOffsetR;
	public float rampOffsetG;
	public float rampOffsetB;
}
