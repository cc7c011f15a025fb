// Stand-in for the Unity engine: Animation, AnimationState and AnimationClip. Nothing moves; a state plays over its length in Time.time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		// Seconds; settable so tests can give clips a length.
		public float length { get; set; }
	}

	public class AnimationState : TrackedReference
	{
		bool playing;
		float baseTime;
		float startedAt;
		float rate = 1f;

		internal Animation owner;

		internal AnimationState(Animation owner, string name)
		{
			this.owner = owner;
			this.name = name;
			clip = new AnimationClip();
			clip.name = name;
		}

		public string name { get; private set; }
		public AnimationClip clip { get; private set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }

		public float speed
		{
			get { return rate; }
			set { float t = time; rate = value; Anchor(t); }
		}

		// Moves with speed while playing; a state that does not loop stops and rewinds to 0 at its end
		// (at 0 when the speed is negative).
		public float time
		{
			get { Advance(); return playing ? baseTime + (Time.time - startedAt) * rate : baseTime; }
			set { Anchor(value); }
		}

		internal bool isPlaying { get { Advance(); return playing; } }

		// A copied Animation (Instantiate) gets its own states, sharing the clips.
		internal AnimationState CopyFor(Animation a)
		{
			AnimationState c = (AnimationState)MemberwiseClone();
			c.owner = a;
			return c;
		}

		void Anchor(float t)
		{
			baseTime = t;
			startedAt = Time.time;
		}

		void Advance()
		{
			if (!playing || wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong) return;
			float t = baseTime + (Time.time - startedAt) * rate;
			if ((rate > 0f && t >= length) || (rate < 0f && t <= 0f)) Stop();
		}

		internal void Play()
		{
			Anchor(time);
			playing = true;
		}

		internal void Stop()
		{
			playing = false;
			Anchor(0f);
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> list = new List<AnimationState>();

		List<AnimationState> states
		{
			get
			{
				for (int i = 0; i < list.Count; i++) if (list[i].owner != this) list[i] = list[i].CopyFor(this);
				return list;
			}
		}

		public bool playAutomatically { get; set; } = true;

		// The named state, made (with a clip of length 0) the first time it is asked for.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				if (s == null) { s = new AnimationState(this, name); states.Add(s); }
				return s;
			}
		}

		public AnimationClip GetClip(string name) { return this[name].clip; }

		public bool isPlaying { get { return states.Exists(s => s.isPlaying); } }

		public bool IsPlaying(string name)
		{
			AnimationState s = states.Find(x => x.name == name);
			return s != null && s.isPlaying;
		}

		// Plays the first state.
		public bool Play()
		{
			return states.Count > 0 && Play(states[0].name);
		}

		// Stops the other states and plays this one from its current time.
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states) if (o != s) o.Stop();
			s.Play();
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states) s.Stop();
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}
}
