// Stand-in for the Unity engine's animation (UnityEngine.Animation, AnimationState, AnimationClip,
// AnimationEvent, WrapMode): clips are a name, a length, a wrap mode and events; nothing moves, but
// playback time runs, clips end, queue and loop as Unity's, and an event calls its method on the object
// when playback passes its time, in either direction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once, Loop, ClampForever }

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip(string name, float length, WrapMode wrapMode) { this.name = name; this.length = length; this.wrapMode = wrapMode; }
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		internal bool enabled;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		// Played when the object starts, as Unity's Play Automatically.
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queue = new List<string>();
		bool autoPlayed;

		public void AddClip(AnimationClip added, string clipName)
		{
			AnimationState s = new AnimationState();
			s.clip = added;
			states[clipName] = s;
		}

		public AnimationState this[string clipName] { get { AnimationState s; return states.TryGetValue(clipName, out s) ? s : null; } }

		public bool IsPlaying(string clipName) { AnimationState s = this[clipName]; return s != null && s.enabled; }

		// Drops the queue, stops the others (which rewind) and plays this one from where its time stands.
		public bool Play(string clipName)
		{
			AnimationState s = this[clipName];
			if (s == null)
				return false;
			queue.Clear();
			Start(s);
			return true;
		}

		void Start(AnimationState s)
		{
			autoPlayed = true;
			foreach (AnimationState other in states.Values)
				if (other != s && other.enabled) {
					other.enabled = false;
					other.time = 0;
				}
			s.enabled = true;
		}

		// Starts once every other clip has stopped.
		public void PlayQueued(string clipName)
		{
			queue.Add(clipName);
			if (!Playing())
				Dequeue();
		}

		bool Playing()
		{
			foreach (AnimationState s in states.Values)
				if (s.enabled)
					return true;
			return false;
		}

		void Dequeue()
		{
			AnimationState next = this[queue[0]];
			queue.RemoveAt(0);
			if (next != null)
				Start(next);
		}

		internal void Advance(float deltaTime)
		{
			if (!autoPlayed && clip != null)
				foreach (KeyValuePair<string, AnimationState> pair in states)
					if (pair.Value.clip == clip)
						Play(pair.Key);
			autoPlayed = true;
			List<AnimationEvent> due = new List<AnimationEvent>();
			foreach (AnimationState s in new List<AnimationState>(states.Values)) {
				if (!s.enabled)
					continue;
				float from = s.time, to = from + deltaTime * s.speed;
				float length = s.clip.length;
				bool ended = false;
				if (s.clip.wrapMode != WrapMode.Loop && (to >= length || to <= 0) && s.speed != 0) {
					to = to >= length ? length : 0;
					ended = s.clip.wrapMode == WrapMode.Once;
				}
				foreach (AnimationEvent e in s.clip.events)
					if (to > from ? e.time > from && e.time <= to : e.time >= to && e.time < from)
						due.Add(e);
				if (s.clip.wrapMode == WrapMode.Loop && length > 0)
					to = ((to % length) + length) % length;
				s.time = to;
				if (ended) {
					s.enabled = false;
					s.time = 0;
				}
			}
			foreach (AnimationEvent e in due)
				foreach (Component c in gameObject.components.ToArray())
					if (c is MonoBehaviour)
						Player.Send((MonoBehaviour) c, e.functionName);
			if (queue.Count > 0 && !Playing())
				Dequeue();
		}

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> copies = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> pair in states) {
				AnimationState s = new AnimationState();
				s.clip = pair.Value.clip;
				s.speed = pair.Value.speed;
				copies[pair.Key] = s;
			}
			states = copies;
			queue = new List<string>();
			autoPlayed = false;
		}
	}
}
