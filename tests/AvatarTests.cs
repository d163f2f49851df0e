/*
 * Drives the avatar through the GameTest helpers and checks what she does: Hold sets an input axis
 * for some seconds of play and then releases it, and RunUntil steps frames at 60 per second until
 * a condition holds. Results are read from the clips Engine.Playing lists, from the strings in
 * Engine.Reports and from fields of her components. The tests cover walking and turning,
 * footsteps, sitting on the bench, face motion, and dying with a new game afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AvatarTests : GameTest {
	[Fact]
	public void UpWalksHerTowardTheChapelAndSidewaysTurnsHer() {
		Transform her = Avatar.transform;
		Hold("Vertical", 1, 5);
		// After five seconds of up input, her z must lie between 32 and 33.5.
		Assert.InRange(her.position.z, 32, 33.5f);
		Assert.Contains(Engine.Playing(Avatar.animation), clip => clip.StartsWith("walk"));
		Hold("Horizontal", 1, 3);
		Assert.Contains("turn right", Engine.Playing(Avatar.animation));
		// Euler angles read from 0 to 360, so a turn to the left would show above 180 and fail
		// here.
		Assert.InRange(her.localEulerAngles.y, 30, 180);
	}

	[Fact]
	public void FootstepsSoundOnWalkAndTurnFrames() {
		// The component is switched off before any frame runs, so it plays nothing in this test.
		Get<SoundsInSpace>("Sounds In Space").enabled = false;
		// A step frame lasts over more than one update, yet sounds at most once.
		void StepsApart(string axis, float value, float seconds) {
			Engine.SetAxis(axis, value);
			// Starting at -10 lets a step heard on frame 0 pass the gap check, since 0 - (-10) =
			// 10 > 3.
			int last = -10;
			// At 60 updates a second, 3 seconds gives 180 frames.
			for (int frame = 0; frame < seconds * 60; frame++) {
				// The report count taken before the step lets Skip see only what this one frame
				// added.
				int heard = Engine.Reports.Count;
				Engine.Step();
				if (!Engine.Reports.Skip(heard).Any(report => report.StartsWith("sound step"))) continue;
				// Two step sounds must be more than three frames apart, so one step frame sounding
				// on consecutive updates fails.
				Assert.True(frame - last > 3);
				last = frame;
			}
			Engine.SetAxis(axis, 0);
		}
		StepsApart("Horizontal", -1, 3);
		// Turn steps end in " 0.30" and walk steps in " 0.60", so turning in place must give only
		// the first kind.
		Assert.Contains(Engine.Reports, report => report.StartsWith("sound step") && report.EndsWith(" 0.30"));
		Assert.DoesNotContain(Engine.Reports, report => report.StartsWith("sound step") && report.EndsWith(" 0.60"));
		Engine.Run(1);
		int heard = Engine.Reports.Count;
		Engine.SetAxis("Vertical", 1);
		Assert.True(RunUntil(() => Engine.Reports.Skip(heard).Any(report => report.StartsWith("sound step") && report.EndsWith(" 0.60")), 5));
		// The one-shot sound object must be within 0.05 of her, so the step sounds where she
		// stands.
		Assert.True(Vector3.Distance(Avatar.transform.position, GameObject.Find("One shot audio").transform.position) < 0.05f);
		StepsApart("Vertical", 1, 10);
	}

	[Fact]
	public void StillByTheBenchAndTurnedItsWaySheSitsHearsTheSongAndUpGetsHerUp() {
		AvatarAnimation animation = Avatar.GetComponent<AvatarAnimation>();
		// Only her position is set, not the bench's rotation, so after five seconds she must still
		// not sit.
		Avatar.transform.position = GameObject.Find("Bench").transform.position;
		Engine.Run(5);
		Assert.Equal(0, animation.sitting);

		animation = SitOnBench();
		Assert.Contains("sit down", Engine.Playing(Avatar.animation));
		Assert.True(RunUntil(() => Engine.Playing(Avatar.animation).Contains("sit"), 2));
		Assert.True(RunUntil(() => Engine.Reports.Any(report => report.StartsWith("sound song")), 6));
		// The song report comes when sitTime is between 5 and 5.1 seconds.
		Assert.InRange(animation.sitTime, 5, 5.1f);
		Hold("Vertical", 1, 0.5f);
		// Half a second of up input sets sitting to -1 while she gets up, and it returns to 0
		// within four seconds.
		Assert.Equal(-1, animation.sitting);
		Assert.True(RunUntil(() => animation.sitting == 0, 4));
		Assert.DoesNotContain("get up", Engine.Playing(Avatar.animation));
		Assert.Contains("idle", Engine.Playing(Avatar.animation));
	}

	[Fact]
	public void HerLidsBlinkAndHerJawAndEyesMove() {
		Transform lid = GameObject.Find("Avatar/head/leftLid").transform;
		Transform jaw = GameObject.Find("Avatar/head/jaw").transform;
		Transform eye = GameObject.Find("Avatar/head/rightEye").transform;
		float lidMost = 0, jawLeast = 360, eyeMost = 0;
		for (int frame = 0; frame < 40 * 60; frame++) {
			Engine.Step();
			lidMost = Mathf.Max(lidMost, lid.localEulerAngles.z);
			jawLeast = Mathf.Min(jawLeast, jaw.localEulerAngles.z);
			// This maps an angle from 0 to 360 to its distance from 0, e.g. 350 gives |170 - 180|
			// = 10 and 10 gives |-170| - 180 = 10.
			eyeMost = Mathf.Max(eyeMost, Mathf.Abs(Mathf.Abs(eye.localEulerAngles.x - 180) - 180));
		}
		Assert.InRange(lidMost, 285, 290.1f);
		Assert.InRange(jawLeast, 252.5f, 254);
		Assert.InRange(eyeMost, 3, 25);
	}

	[Fact]
	public void OnlyInTheFullVersionSheMayDieAndADeadStartOffersANewGame() {
		Death death = Avatar.GetComponent<Death>();
		// A probability of 1 means she dies at any chance the game gives, so only fullVersion
		// decides.
		death.dieProbability = 1;
		SitOnBench();
		Engine.Run(22);
		Assert.False(death.dead);

		death.fullVersion = true;
		Assert.True(RunUntil(() => death.dead, 11));
		Assert.Contains("die", Engine.Playing(Avatar.animation));
		Assert.False(Avatar.GetComponent<AvatarControl>().enabled);
		// The "Dead" preference outlives the level reload below, and the dead start reads it.
		Assert.Equal(1, PlayerPrefs.GetInt("Dead"));

		Application.LoadLevel(Application.loadedLevelName);
		Engine.Step();
		// The reload makes a new Death component, so fullVersion must be set again on it.
		Avatar.GetComponent<Death>().fullVersion = true;
		Engine.Step();
		Assert.Equal(new Vector3(1.1f, 0.1f, 5), Avatar.transform.position);
		Assert.Contains("dead", Engine.Playing(Avatar.animation));
		Engine.Click("New game");
		Engine.Step();
		Assert.Contains(Engine.Drawn, drawing => drawing.Name == "black");
		Assert.Equal(0, PlayerPrefs.GetInt("Dead"));
		Assert.Equal(34, Avatar.transform.position.z);
	}
}
