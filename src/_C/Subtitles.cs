/*
 * Shows song lyrics line by line in time with the avatar's AudioSource. Start splits the lyrics
 * and timing assets into non-empty lines, which must match by index. Each Update advances songTime
 * and, when a line's end passes, loads the next line's start, end and text. OnGUI writes theLine
 * into this GUIText and into the one under "Interface/Subtitles under".
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Subtitles : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle subtitleStyle;

	public UnityEngine.TextAsset lyrics;

	public UnityEngine.TextAsset lyricsTime;

	private UnityScript.Lang.Array lyricsTimes;

	private UnityScript.Lang.Array lyricsLines;

	public int currentLine;

	public float songTime;

	public float songStart;

	public float lineStart;

	public float lineEnd;

	public string lineText;

	public float avatarAudioVolume;

	public string thisFullLine;

	public int numberOfLines;

	public string theLine;

	public UnityEngine.Material normalMaterial;

	public UnityEngine.Material prettyMaterial;

	private bool windows;

	public Subtitles()
	{
		this.currentLine = -1;
		this.songTime = (float)0;
		this.songStart = (float)0;
		this.lineStart = (float)0;
		this.lineEnd = (float)1;
		this.lineText = string.Empty;
		this.avatarAudioVolume = (float)0;
		this.thisFullLine = string.Empty;
		this.numberOfLines = 0;
		this.theLine = string.Empty;
		this.windows = false;
	}

	public virtual void Start(
		)
	{
		this.lyricsTimes = new UnityScript.Lang.Array(this.lyricsTime.text.Split(new char[] {
			'\r',
			'\n'
		}, System.StringSplitOptions.RemoveEmptyEntries));
		this.lyricsLines = new UnityScript.Lang.Array(this.lyrics.text.Split(new char[] {
			'\r',
			'\n'
		}, System.StringSplitOptions.RemoveEmptyEntries));
		// Index of the last line, so currentLine can step from -1 up to it; blank lines were
		// dropped and do not count.
		this.numberOfLines = this.lyricsLines.length - 1;
	}

	public virtual void OnGUI(
		)
	{
		this.guiText.text = this.theLine;
		RuntimeServices.SetProperty(UnityEngine.GameObject.Find("Interface/Subtitles under").GetComponent(typeof(GUIText)), "text", this.theLine);
	}

	public virtual void Update(
		)
	{
		this.showSubtitles();
	}

	public virtual void showSubtitles(
		)
	{
		object avatarAudio = RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent(typeof(AudioSource)), "isPlaying");
		bool flag = RuntimeServices.ToBool(avatarAudio);
		if (flag)
		{
			// The clock counts only while the song plays; stopping resets it to zero.
			this.songTime = this.songTime + UnityEngine.Time.deltaTime;
		}
		else
		{
			this.songTime = (float)0;
		}

		bool flag2 = this.songTime < this.songStart;
		if (flag2)
		{
			// Returns to the state before the first line; lineEnd 1 means the first line loads
			// once songTime passes one second.
			this.currentLine = -1;
			this.theLine = string.Empty;
			this.lineStart = (float)0;
			this.lineEnd = (float)1;
		}
		else
		{
			bool flag3 = this.songTime > this.lineEnd;
			if (flag3)
			{
				// The text is blank for the frame a new line loads, and after the last line it
				// stays blank once lineEnd passes.
				this.theLine = string.Empty;
				bool flag4 = this.currentLine < this.numberOfLines;
				if (flag4)
				{
					this.currentLine = this.currentLine + 1;
					this.thisFullLine = (string)RuntimeServices.Coerce(this.lyricsTimes[this.currentLine], typeof(string));
					// A timing line holds start and end separated by a tab, each as minutes:tenths
					// of seconds; 1:25 and 1:40 give lineStart 62.5 and lineEnd 64.
					string[] timeline = this.thisFullLine.Split(new char[] {
						'\t'
					});
					string[] linestart = timeline[0].Split(new char[] {
						':'
					});
					int lineStartMin = UnityBuiltins.parseInt(linestart[0]);
					float lineStartSec = 0.1f * UnityBuiltins.parseInt(linestart[1]);
					this.lineStart = lineStartMin * 60 + lineStartSec;
					string[] lineend = timeline[1].Split(new char[] {
						':'
					});
					float lineEndMin = UnityBuiltins.parseFloat(lineend[0]);
					float lineEndSec = 0.1f * UnityBuiltins.parseInt(lineend[1]);
					this.lineEnd = lineEndMin * 60 + lineEndSec;
					this.lineText = (string)RuntimeServices.Coerce(this.lyricsLines[this.currentLine], typeof(string));
				}
			}
			else
			{
				bool flag5 = this.songTime > this.lineStart;
				if (flag5)
				{
					// A line is shown only between lineStart and lineEnd.
					this.theLine = this.lineText;
				}
			}
		}
	}

	public virtual void Main(
		)
	{
	}
}
