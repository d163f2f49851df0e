/*
 * Checks the world's motion and light: light, fog and shadow that follow her place and the clouds,
 * moving cloud shadows and sky, birds landing on their spots, swaying trees, and the clock
 * striking at the full hour. Most tests step the engine and compare component fields or
 * transforms. The clock test shifts the clock's minutes and then waits in real time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest {
	[Fact]
	public void LightFogAndShadowFollowHerPlaceAndThePassingClouds() {
		Atmosphere atmosphere = Get<Atmosphere>("Atmosphere");
		Engine.Run(1);
		// At her starting place worldR equals cloudFactor, and at the origin it is 1.5 times
		// cloudFactor.
		Assert.Equal(1, atmosphere.worldR / atmosphere.cloudFactor, 3);
		Avatar.transform.position = new Vector3(0, 0, 0);
		Engine.Step();
		Assert.Equal(1.5, atmosphere.worldR / atmosphere.cloudFactor, 3);
		Color sun = GameObject.Find("Sun").light.color;
		// The sun's red equals worldR, fog red is half of it, and shadow-map red is one minus it.
		Assert.Equal(atmosphere.worldR, sun.r);
		Assert.Equal(sun.r, GameObject.Find("Close-up Light").light.color.r);
		Assert.Equal(sun.r * 0.5f, RenderSettings.fogColor.r, 4);
		Assert.Equal(1 - sun.r, atmosphere.shadowMap.color.r, 4);
		float cloud = atmosphere.cloudFactor;
		Engine.Run(30);
		Assert.NotEqual(cloud, atmosphere.cloudFactor);

		atmosphere.offsetR = 0.1f;
		atmosphere.offsetG = 0.2f;
		atmosphere.offsetB = 0.3f;
		// correctColor copies the three offsets onto the camera's ramp offsets.
		atmosphere.correctColor();
		ColorCorrectionEffect correction = Get<ColorCorrectionEffect>("Main Camera");
		Assert.Equal(new[] { 0.1f, 0.2f, 0.3f }, new[] { correction.rampOffsetR, correction.rampOffsetG, correction.rampOffsetB });
	}

	[Fact]
	public void CloudShadowsAndSkyMove() {
		Engine.Run(2);
		// The floor texture moves by 0.02 a second along x and by 0.01 along y.
		Assert.Equal(Time.time * 0.02f, GameObject.Find("Floor").renderer.material.mainTextureOffset.x, 4);
		Assert.Equal(Time.time * 0.01f, GameObject.Find("Floor").renderer.material.mainTextureOffset.y, 4);
		// 120 is the frame count of two seconds at 60 frames a second, so the sky offset grows by
		// 0.5 per frame.
		Assert.Equal(120 * 0.5f, Get<SkyMotion>("Skybox").theSkybox.mainTextureOffset.x, 2);
	}

	[Fact]
	public void TenBirdsFlyToTheirSpotsLandAndFlyAgain() {
		Engine.Step();
		List<BirdMotion> birds = Enumerable.Range(0, 10).Select(i => Get<BirdMotion>("Bird" + i)).ToList();
		List<Transform> spots = GameObject.Find("BirdTargets").transform.Cast<Transform>().ToList();
		List<Vector3> places = spots.Select(spot => spot.position).ToList();
		HashSet<BirdMotion> landed = new HashSet<BirdMotion>();
		bool flewAgain = false;
		for (int frame = 0; frame < 60 * 60; frame++) {
			Engine.Step();
			foreach (BirdMotion bird in birds) {
				// HashSet.Add returns true only the first time, so each bird's first landing is
				// checked once.
				if (!bird.flying && landed.Add(bird)) {
					Vector3 at = bird.transform.position;
					// A landing must lie within a spot's local scale along x and z, plus 0.01, and
					// at its height.
					Assert.Contains(spots, spot => Mathf.Abs(spot.position.x - at.x) <= spot.localScale.x + 0.01f && Mathf.Abs(spot.position.z - at.z) <= spot.localScale.z + 0.01f && Mathf.Abs(spot.position.y - at.y) < 0.01f);
				}
				// A bird that landed and later flies again counts as flying again.
				flewAgain |= bird.flying && landed.Contains(bird);
			}
		}
		Assert.True(landed.Count > 3);
		Assert.Equal(places, spots.Select(spot => spot.position));
		Assert.True(flewAgain);
	}

	[Fact]
	public void TheTreesSwayInTheWind() {
		Transform tree = GameObject.Find("Tree0").transform;
		List<float> angles = new List<float>();
		for (int frame = 0; frame < 15 * 60; frame++) {
			Engine.Step();
			angles.Add(tree.localEulerAngles.z);
		}
		float most = angles.Max();
		Assert.InRange(most, 1, 45);
		// Some angle after the largest is at least one degree smaller, so the tree swings back.
		Assert.True(angles.Skip(angles.IndexOf(most)).Min() < most - 1);
	}

	[Fact]
	public void AtTheFullHourTheClockStrikesTheHoursCount() {
		Clock clock = Get<Clock>("Clock");
		Engine.Step();
		// The clock must strike once, or twice when the current hour is one o'clock.
		int hour = DateTime.Now.Hour % 12 == 1 ? 2 : 1, offset = 1;
		while (DateTime.Now.AddMinutes(offset) is DateTime time && (time.Hour % 12 != hour || time.Minute != 0)) offset++;
		// The loop has counted minutes to the next matching full hour, e.g. at 10:42 with hour 1
		// it stops at 138, which is 13:00.
		clock.minuteOffset = offset;
		Stopwatch watch = Stopwatch.StartNew();
		// The clock follows real time, so the loop sleeps between steps and gives up after 5 *
		// hour + 2 real seconds.
		while (clock.chimecount < hour && watch.Elapsed.TotalSeconds < 5 * hour + 2) {
			Engine.Step();
			Thread.Sleep(5);
		}
		Engine.Run(1);
		Assert.Contains("sound bell 1.00", Engine.Reports);
		// Each strike logs "ding" once, so the log count and chimecount both equal the hour, and
		// chime is off afterwards.
		Assert.Equal(hour, Engine.Reports.Count(report => report == "log ding"));
		Assert.Equal(hour, clock.chimecount);
		Assert.False(clock.chime);
	}
}
