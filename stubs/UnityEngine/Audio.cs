// Stand-in for the Unity engine: audio data holders. Nothing is heard; playing lasts for the clip's length in game time.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds; settable so placeholders and tests can give clips a length.
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		const int SampleRate = 44100;

		bool playing;
		float startedAt;
		float? seek;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public float dopplerLevel { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float panLevel { get; set; } = 1f;
		public float spread { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }

		// True from Play until the clip's length has passed in Time.time (always while loop is set), false after Stop.
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); }
		}

		// Seconds into the clip; a value set is also where the next Play starts.
		public float time
		{
			get
			{
				if (!isPlaying) return seek ?? 0f;
				float t = Time.time - startedAt;
				return loop && clip.length > 0f ? t % clip.length : t;
			}
			set
			{
				if (isPlaying) startedAt = Time.time - value;
				seek = value;
			}
		}

		public int timeSamples
		{
			get { return (int)(time * SampleRate); }
			set { time = value / (float)SampleRate; }
		}

		public void Play()
		{
			if (clip == null) return;
			startedAt = Time.time - (seek ?? 0f);
			seek = null;
			playing = true;
		}

		public void Stop()
		{
			playing = false;
			seek = null;
		}

		public void PlayOneShot(AudioClip oneShot) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}
