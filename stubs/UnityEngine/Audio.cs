// A plain stand-in for Unity's audio types (sources, clips, listener, microphone, mixers), written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;
		public float time { get; set; }

		/// <summary>
		/// No sound plays and time does not advance. isPlaying stays true until Stop or Pause, even
		/// for a clip that is not looping, while in Unity it turns false when such a clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		float[] data = new float[0];
		float? setLength;

		public int samples { get; private set; }
		public int channels { get; private set; } = 1;
		public int frequency { get; private set; }

		/// <summary>
		/// In Unity, length is read-only and always samples / frequency. Here a value that is set
		/// overrides that ratio.
		/// </summary>
		public float length
		{
			get => setLength ?? (frequency > 0 ? (float)samples / frequency : 0f);
			set => setLength = value;
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		}

		public bool GetData(float[] data, int offsetSamples)
		{
			if (this.data.Length == 0) return false;
			int o = offsetSamples * channels;
			for (int i = 0; i < data.Length; i++) data[i] = this.data[(o + i) % this.data.Length];
			return true;
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			if (this.data.Length == 0) return false;
			int o = offsetSamples * channels;
			for (int i = 0; i < data.Length; i++) this.data[(o + i) % this.data.Length] = data[i];
			return true;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }

		/// <summary>
		/// The spectrum is always all zeros.
		/// </summary>
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples);
	}

	public static class Microphone
	{
		static readonly object gate = new object();
		static AudioClip clip;
		static string device;
		static bool looping, recording;
		static int position;

		public static string[] devices { get; set; } = { "Mic" };

		static bool Same(string d) => recording && (string.IsNullOrEmpty(d) || d == device);

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			lock (gate)
			{
				device = string.IsNullOrEmpty(deviceName) ? (devices.Length > 0 ? devices[0] : "") : deviceName;
				clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
				looping = loop;
				position = 0;
				recording = true;
				return clip;
			}
		}

		public static void End(string deviceName) { lock (gate) if (Same(deviceName)) recording = false; }
		public static bool IsRecording(string deviceName) { lock (gate) return Same(deviceName); }
		public static int GetPosition(string deviceName) { lock (gate) return Same(deviceName) ? position : 0; }

		public static void Feed(float[] samples)
		{
			lock (gate)
			{
				int i = 0;
				while (recording && i < samples.Length && clip.samples > 0)
				{
					int n = Math.Min(samples.Length - i, clip.samples - position);
					clip.SetData(samples.AsSpan(i, n).ToArray(), position);
					i += n;
					position += n;
					if (position == clip.samples)
					{
						position = 0;
						if (!looping) recording = false;
					}
				}
			}
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object { }

	public class AudioMixerSnapshot : Object { }
}
