/*
 * Checks the game's sound: the city sound jumping far to either side, ambience volumes that follow
 * her place and drop under the song, random clips only near her, and subtitles timed to the song.
 * Volumes are read from AudioSource components and Sounds fields, and played clips from
 * Engine.Reports.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest {
	[Fact]
	public void CitySoundsJumpFarAwayToEitherSide() {
		Transform city = GameObject.Find("Sounds From City").transform;
		HashSet<int> sides = new HashSet<int>();
		for (int jump = 0; jump < 10; jump++) {
			// Each 5.1-second run covers one jump; after it |x| must be between 100 and 200.
			Engine.Run(5.1f);
			Assert.InRange(Mathf.Abs(city.position.x), 100, 200);
			sides.Add(System.Math.Sign(city.position.x));
		}
		// Both signs must come up within ten jumps, since the side is random.
		Assert.Equal(2, sides.Count);
	}

	[Fact]
	public void AmbienceFollowsHerPlaceAndDucksUnderTheSong() {
		Sounds sounds = Get<Sounds>("Sounds");
		AudioSource outside = Get<AudioSource>("AmbienceOutside"), center = Get<AudioSource>("AmbienceCenter");
		Engine.Run(20);
		float inside = outside.volume;
		// After 20 seconds the outside ambience is more than 0.05 louder than the center one.
		Assert.True(inside > center.volume + 0.05f);
		Avatar.transform.position = new Vector3(0, 0, 38);
		Engine.Run(5);
		Assert.True(outside.volume > inside + 0.1f);
		Assert.Equal(1, sounds.maxSXvolume, 2);
		// Past the gate the outside volume equals 1 minus insideLevel.
		Assert.Equal(1 - sounds.insideLevel, outside.volume, 2);
		SitOnBench();
		Engine.Run(5);
		Assert.Equal(0, outside.volume, 2);
		Assert.True(center.volume > 0.05f);
		AudioSource song = Avatar.GetComponent<AudioSource>();
		Assert.True(RunUntil(() => song.isPlaying, 10));
		float unducked = sounds.maxSXvolume, centerUnducked = center.volume;
		Engine.Run(30);
		// Thirty seconds into the song, maxSXvolume has dropped by at least 0.2 but stays above
		// 0.2.
		Assert.InRange(sounds.maxSXvolume, 0.2f, unducked - 0.2f);
		Assert.True(center.volume < centerUnducked - 0.02f);
	}

	[Fact]
	public void SoundsInSpacePlayRandomClipsOnlyNearHer() {
		Engine.Run(60);
		Assert.True(Engine.Reports.Where(r => r.StartsWith("sound space")).Distinct().Count() > 2);
		Avatar.transform.position = new Vector3(0, 0, 0);
		// At the origin the count of space reports must stay the same for 30 seconds.
		int heard = Engine.Reports.Count(r => r.StartsWith("sound space"));
		Engine.Run(30);
		Assert.Equal(heard, Engine.Reports.Count(r => r.StartsWith("sound space")));

		SoundsInSpace space = Get<SoundsInSpace>("Sounds In Space");
		AudioSource source = space.PlayAudioClip(space.sound1, new Vector3(1, 2, 3), 0.5f);
		Assert.Equal("sound space1 0.50", Engine.Reports.Last());
		Assert.True(source.isPlaying);
		Engine.Run(3.1f);
		// Unity objects test false once destroyed, so after 3.1 seconds the played source is gone.
		Assert.False(source);
	}

	[Fact]
	public void SubtitlesShowEachLineBetweenItsTimes() {
		Subtitles subtitles = Get<Subtitles>("Interface/Subtitles");
		GUIText text = Get<GUIText>("Interface/Subtitles"), under = Get<GUIText>("Interface/Subtitles under");
		SitOnBench();
		string[] lines = subtitles.lyrics.text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
		string[] times = subtitles.lyricsTime.text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(lines.Length, times.Length);
		for (int i = 0; i < lines.Length; i++) {
			// Each line holds a start and an end, split by a tab, as minutes:tenths, e.g. "1:25"
			// gives 1 * 60 + 25 * 0.1 = 62.5 seconds.
			float[] span = times[i].Split('\t').Select(t => int.Parse(t.Split(':')[0]) * 60 + int.Parse(t.Split(':')[1]) * 0.1f).ToArray();
			// Both the text and its "under" copy show the line just after its start and are empty
			// just after its end.
			Assert.True(RunUntil(() => subtitles.songTime > span[0] + 0.1f, 60));
			Assert.Equal(lines[i], text.text);
			Assert.Equal(lines[i], under.text);
			Assert.True(RunUntil(() => subtitles.songTime > span[1] + 0.1f, 10));
			Assert.Equal("", text.text);
			Assert.Equal("", under.text);
		}
	}
}
