// Stand-in for the Unity engine, not Unity itself: animation curves and clips that write into a
// component's fields each frame, and audio sources that keep time without making a sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		// Hermite interpolation between the keys around time, held at the first and last keys.
		public float Evaluate(float time)
		{
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					float span = b.time - a.time, s = (time - a.time) / span;
					float s2 = s * s, s3 = s2 * s;
					return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * span * a.outTangent
						+ (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * span * b.inTangent;
				}
			return keys[keys.Length - 1].value;
		}
	}

	public class AnimationClip : Object
	{
		internal List<KeyValuePair<string[], AnimationCurve>> curves = new List<KeyValuePair<string[], AnimationCurve>>();
		internal List<Type> types = new List<Type>();

		// propertyName is a field of the component, or a field of that field, such as "rect.x".
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add(new KeyValuePair<string[], AnimationCurve>(propertyName.Split('.'), curve));
			types.Add(type);
		}

		public void ClearCurves()
		{
			curves.Clear();
			types.Clear();
		}

		internal float length
		{
			get
			{
				float end = 0;
				foreach (KeyValuePair<string[], AnimationCurve> curve in curves)
					end = Math.Max(end, curve.Value.keys[curve.Value.keys.Length - 1].time);
				return end;
			}
		}
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		private AnimationClip playing;
		private float time;

		public bool isPlaying
		{
			get { return playing != null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public bool Play(string animation)
		{
			if (!clips.TryGetValue(animation, out playing))
				Debug.LogWarning("The animation " + animation + " is not in " + name);
			time = 0;
			return playing != null;
		}

		// Writes each curve's value into its component, and stops after the clip's last key.
		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			time = Math.Min(time + deltaTime, playing.length);
			for (int i = 0; i < playing.curves.Count; i++)
			{
				Component target = GetComponent(playing.types[i]);
				string[] path = playing.curves[i].Key;
				float value = playing.curves[i].Value.Evaluate(time);
				FieldInfo field = target.GetType().GetField(path[0]);
				if (path.Length == 1)
				{
					field.SetValue(target, value);
					continue;
				}
				object inner = field.GetValue(target);
				inner.GetType().GetField(path[1]).SetValue(inner, value);
				field.SetValue(target, inner);
			}
			if (time >= playing.length)
				playing = null;
		}
	}

	public class AudioClip : Object
	{
		private float seconds;

		public float length
		{
			get { return seconds; }
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.seconds = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool loop;
		private bool playing;
		private float time;

		// True from Play until the clip ends, unless it loops.
		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			Play(0);
		}

		// The delay counts samples at 44.1 kHz.
		public void Play(ulong delay)
		{
			playing = clip != null;
			time = -(float)delay / 44100f;
		}

		public void Stop()
		{
			playing = false;
		}

		internal void Advance(float deltaTime)
		{
			time += deltaTime;
			if (playing && !loop && time >= clip.length)
				playing = false;
		}
	}
}
