// Stand-in for Unity's sound, animation, camera and physics components: no speakers, renderer or physics;
// clips only take time, and what starts to play is logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum WrapMode { Default, Loop, PingPong }

	public class AudioClip : Object
	{
		public float length { get; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float end;
		bool playing;
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1f, minDistance = 1f, maxDistance = 500f;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get { return playing && clip && (loop || Time.time < end); } }

		public void Play()
		{
			playing = true;
			// A null clip throws here on its length, where Unity's Play just plays nothing.
			end = Time.time + clip.length;
			Debug.Log("[sound] " + clip.name);
		}

		public void Stop() { playing = false; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(float length) { this.length = length; }
	}

	public class AnimationState
	{
		public float speed = 1f;
		public WrapMode wrapMode;
		public AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		float end;

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }
		public bool isPlaying { get { return current != null && IsPlaying(current); } }

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return name == current && (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || Time.time < end);
		}

		public bool Play(string name)
		{
			// An unknown name throws here on s.clip, where Unity logs that the state could not be
			// found and returns false.
			AnimationState s = this[name];
			current = name;
			end = Time.time + s.clip.length / Math.Abs(s.speed);
			Debug.Log("[animation] " + gameObject.name + " " + name);
			return true;
		}

		/// <summary>
		/// Switches at once, where Unity's CrossFade blends over its default 0.3 second fade.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void Stop() { current = null; }

		internal override void Cloned()
		{
			var copy = new Dictionary<string, AnimationState>();
			foreach (var kv in states) copy[kv.Key] = new AnimationState { speed = kv.Value.speed, wrapMode = kv.Value.wrapMode, clip = kv.Value.clip };
			states = copy;
		}
	}

	public class Camera : Behaviour
	{
		public float fov = 60f;

		public static Camera mainCamera
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
	}

	public class Rigidbody : Component { public bool freezeRotation; }
	public class Material : Object { }
	public class ParticleSystem : Component { }

	public struct RaycastHit
	{
		public Vector3 normal;
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class HideInInspector : Attribute { }
}
