// Stand-in for Unity 4's audio: sources that keep their play state, listeners, clips that hold
// samples, and a microphone device stand-in (one device, recording a tone). Nothing is heard.
using System;

namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		bool playing;
		double startedAt;

		public bool isPlaying
		{
			get { return playing && enabled && (clip == null || loop || Engine.realTime - startedAt < clip.length); }
		}

		public void Play()
		{
			if (!enabled) return;
			playing = true;
			startedAt = Engine.realTime;
		}

		public void Stop() { playing = false; }

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which plays the clip from a temporary object at
		/// that position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }

		internal override string Describe()
		{
			return "AudioSource" + (enabled ? "" : " (off)") + (isPlaying ? " playing" : " stopped") + (mute ? " muted" : "")
				+ (clip ? " clip " + clip.name + " " + clip.length.ToString("0.00") + " s" : "");
		}
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class AudioClip : Object
	{
		float[] data;
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return (float)samples / frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		}

		public bool GetData(float[] data, int offsetSamples)
		{
			Array.Copy(this.data, offsetSamples * channels, data, 0, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
			return true;
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
			return true;
		}
	}

	public static class Microphone
	{
		internal static bool recording;

		public static string[] devices { get { return new[] { "Stand-in microphone" }; } }

		// 0 and 0: the device takes any rate.
		public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
		{
			minFreq = 0;
			maxFreq = 0;
		}

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			var tone = new float[clip.samples];
			// The whole clip is filled with a tone at once, and the loop argument is ignored;
			// Unity fills it from the device as recording goes on.
			for (int i = 0; i < tone.Length; i++) tone[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * i / frequency);
			clip.SetData(tone, 0);
			recording = true;
			return clip;
		}

		public static void End(string deviceName) { recording = false; }

		public static bool IsRecording(string deviceName) { return recording; }
	}
}
