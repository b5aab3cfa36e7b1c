// A plain stand-in for Unity's animation types (Animator, Animation, AnimationState), written for this project.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// No controller or state machine runs. Parameters are only stored, a trigger stays set until
	/// ResetTrigger, and Play only records the state name. In Unity, a transition consumes its
	/// trigger.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public HashSet<string> triggers { get; private set; } = new HashSet<string>();
		public string currentState;
		public bool playback;

		public float speed { get; set; } = 1f;

		internal override void PosleKopiranja()
		{
			bools = new Dictionary<string, bool>(bools);
			ints = new Dictionary<string, int>(ints);
			floats = new Dictionary<string, float>(floats);
			triggers = new HashSet<string>(triggers);
		}

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void SetInteger(string name, int value) => ints[name] = value;
		public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
		public void SetTrigger(string name) => triggers.Add(name);
		public void ResetTrigger(string name) => triggers.Remove(name);
		public bool TriggerSet(string name) => triggers.Contains(name);

		public void Play(string stateName) => currentState = stateName;
		public void Play(string stateName, int layer, float normalizedTime) => currentState = stateName;
		public void StartPlayback() => playback = true;
		public void StopPlayback() => playback = false;
	}

	public class AnimationState
	{
		float t, nt;

		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float length { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }

		public float time
		{
			get => t;
			set { t = value; if (length > 0f) nt = value / length; }
		}

		public float normalizedTime
		{
			get => nt;
			set { nt = value; t = value * length; }
		}

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public string playing;
		public bool isPlaying { get; private set; }

		internal override void PosleKopiranja()
		{
			var copy = new Dictionary<string, AnimationState>();
			foreach (var p in states) copy[p.Key] = p.Value.Copy();
			states = copy;
		}

		public AnimationState this[string name]
		{
			get
			{
				// Any name gets a new state here, while Unity gives null for a clip that was never
				// added.
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool Play() => Play(playing);

		public bool Play(string animation)
		{
			foreach (AnimationState s in states.Values) { s.enabled = false; s.weight = 0f; }
			playing = animation;
			isPlaying = true;
			if (animation != null) { AnimationState s = this[animation]; s.enabled = true; s.weight = 1f; }
			return true;
		}

		public void Stop()
		{
			isPlaying = false;
			foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0f; }
		}

		public bool IsPlaying(string name) => isPlaying && name == playing;
	}
}
