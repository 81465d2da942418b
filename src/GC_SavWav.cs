/*
 * Writes an AudioClip's samples to a 16-bit PCM WAV file under Application.persistentDataPath, and
 * reads that file back into a new clip that becomes the level manager's celebration sound. Save
 * adds ".wav" to the name it is given. LoadAudio always opens UserCelebration.wav, so it finds
 * only what Save wrote under the name "UserCelebration". LoadAudio is an iterator run as a
 * coroutine that does all its work in its first step.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

/// <summary>
/// Keeps the recorded celebration as a 16-bit PCM WAV file in the save folder, and loads it back
/// onto the level manager's celebration source.
/// </summary>
public static class GC_SavWav
{
	const string fileName = "UserCelebration.wav";

	public static bool Save(string filename, AudioClip clip)
	{
		float[] samples = new float[clip.samples * clip.channels];
		clip.GetData(samples, 0);

		using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(Application.persistentDataPath, filename + ".wav"))))
		{
			writer.Write("RIFF".ToCharArray());
			// The RIFF size is the 36 header bytes after this field plus two bytes per sample; one
			// second of 44100 Hz mono gives 36 + 88200.
			writer.Write(36 + samples.Length * 2);
			writer.Write("WAVEfmt ".ToCharArray());
			writer.Write(16);
			writer.Write((short)1);
			writer.Write((short)clip.channels);
			writer.Write(clip.frequency);
			writer.Write(clip.frequency * clip.channels * 2);
			writer.Write((short)(clip.channels * 2));
			writer.Write((short)16);
			writer.Write("data".ToCharArray());
			writer.Write(samples.Length * 2);
			foreach (float sample in samples)
			{
				// Clamps to -1..1 and scales by 32767, so 0.5 becomes 16383.
				writer.Write((short)(Math.Max(-1f, Math.Min(1f, sample)) * short.MaxValue));
			}
		}
		return true;
	}

	public static IEnumerator LoadAudio()
	{
		string path = Path.Combine(Application.persistentDataPath, fileName);
		if (!File.Exists(path))
		{
			yield break;
		}

		using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
		{
			// Skips the 22 bytes before the channel count, which assumes the exact 44-byte header
			// that Save writes.
			reader.ReadBytes(22);
			int channels = reader.ReadInt16();
			int frequency = reader.ReadInt32();
			// Skips the byte rate, block align, bit depth and "data" tag, 4 + 2 + 2 + 4 bytes.
			reader.ReadBytes(12);
			int dataBytes = reader.ReadInt32();

			float[] samples = new float[dataBytes / 2];
			for (int i = 0; i < samples.Length; i++)
			{
				samples[i] = reader.ReadInt16() / (float)short.MaxValue;
			}

			// The clip length counts frames per channel: 88200 stereo samples give 44100.
			AudioClip clip = AudioClip.Create("UserCelebration", samples.Length / channels, channels, frequency, false, false);
			clip.SetData(samples, 0);
			GC_LevelManager.lvlManager.Celebration.clip = clip;
		}
	}
}
