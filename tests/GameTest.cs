using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new run of the example's level.
public abstract class GameTest {
	/// <summary>
	/// Loading here, before each test body runs, gives every test its own fresh run of the level.
	/// </summary>
	protected GameTest() => Scene.Load();

	protected static GameObject Avatar => GameObject.Find("Avatar");

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static void Hold(string axis, float value, float seconds) {
		Engine.SetAxis(axis, value);
		Engine.Run(seconds);
		// Sets the axis back to 0 so the input is not still held in later steps.
		Engine.SetAxis(axis, 0);
	}

	// Steps frames until the condition holds, for at most that many seconds of play.
	protected static bool RunUntil(Func<bool> condition, float seconds) {
		// Counts 60 steps per second: 4 seconds allows 240 frames. The condition is checked only
		// after a step, never before the first one.
		for (int frames = (int)(seconds * 60); frames > 0; frames--) {
			Engine.Step();
			if (condition()) return true;
		}
		return false;
	}

	// Puts her by the bench, turned its way, and waits until she sits.
	protected static AvatarAnimation SitOnBench() {
		Transform bench = GameObject.Find("Bench").transform;
		Avatar.transform.position = bench.position;
		Avatar.transform.rotation = bench.rotation;
		AvatarAnimation animation = Avatar.GetComponent<AvatarAnimation>();
		// Fails the test if she has not sat within 4 seconds, which is 240 frames.
		Assert.True(RunUntil(() => animation.sitting == 1, 4));
		return animation;
	}
}
