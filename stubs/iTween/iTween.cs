// Stand-in for the iTween plug-in: one component per tween on the target, advanced each Update by Time.deltaTime.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeOutCubic, easeInOutQuad, easeOutQuad, easeInSine, easeOutSine, easeInOutExpo, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	// Length of one run in seconds (a "speed" argument turns into a time when the tween starts).
	public float time = 1f;

	string method;
	Hashtable args;
	float delay;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop;
	bool isLocal, started, paused, reverse, done;
	float elapsed;
	Vector3 from3, to3, applied;
	Quaternion fromRotation, toRotation;
	AudioSource source;

	// Key/value pairs to a hashtable whose keys ignore case.
	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// An odd number of arguments drops the last key here; iTween logs an error and returns
		// null instead.
		for (int i = 0; i + 1 < pairs.Length; i += 2) {
			table[pairs[i]] = pairs[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, "MoveTo", Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "MoveBy", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, "RotateTo", Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void RotateBy(GameObject target, Vector3 amount, float time) { Launch(target, "RotateBy", Hash("amount", amount, "time", time)); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "RotateBy", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "ScaleTo", Hash("scale", scale, "time", time)); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, "ShakePosition", Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "ShakePosition", args); }
	public static void LookTo(GameObject target, Vector3 lookTarget, float time) { Launch(target, "LookTo", Hash("looktarget", lookTarget, "time", time)); }
	public static void AudioTo(GameObject target, float volume, float pitch, float time) { Launch(target, "AudioTo", Hash("volume", volume, "pitch", pitch, "time", time)); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "AudioTo", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "ValueTo", args); }

	// Ends every tween on the object (not on its children).
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) {
			tween.done = true;
			Destroy(tween);
		}
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) {
			tween.paused = true;
		}
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) {
			tween.paused = false;
		}
	}

	static iTween[] Tweens(GameObject target)
	{
		Component[] found = target.GetComponents(typeof(iTween));
		iTween[] tweens = new iTween[found.Length];
		for (int i = 0; i < found.Length; i++) {
			tweens[i] = (iTween)found[i];
		}
		return tweens;
	}

	static void Launch(GameObject target, string method, Hashtable given)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in given) {
			tween.args[e.Key] = e.Value;
		}
		tween.time = tween.Number("time", 1f);
		tween.delay = tween.Number("delay", 0f);
		tween.isLocal = tween.args["islocal"] is bool && (bool)tween.args["islocal"];
		// Only a LoopType value is read here, so a looptype given as a string is ignored, while
		// iTween parses it by name.
		if (tween.args["looptype"] is LoopType) {
			tween.loop = (LoopType)tween.args["looptype"];
		}
		object ease = tween.args["easetype"];
		if (ease is EaseType) {
			tween.ease = (EaseType)ease;
		} else if (ease is string) {
			EaseType named;
			if (Enum.TryParse<EaseType>((string)ease, true, out named)) {
				tween.ease = named;
			}
		}
	}

	float Number(string key, float otherwise)
	{
		return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
	}

	// The vector under key, else the x/y/z keys over the given base.
	Vector3 Vector(string key, Vector3 basis)
	{
		if (args[key] is Vector3) {
			return (Vector3)args[key];
		}
		return new Vector3(Number("x", basis.x), Number("y", basis.y), Number("z", basis.z));
	}

	Vector3 Position {
		get { return isLocal ? transform.localPosition : transform.position; }
		set { if (isLocal) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 Euler {
		get { return isLocal ? transform.localEulerAngles : transform.eulerAngles; }
		set { if (isLocal) transform.localEulerAngles = value; else transform.eulerAngles = value; }
	}

	// Start values are read when the delay is over.
	void Begin()
	{
		// A new move, rotate, scale or audio tween takes over from a running one of the same kind.
		if (method == "MoveTo" || method == "RotateTo" || method == "ScaleTo" || method == "AudioTo") {
			foreach (iTween other in Tweens(gameObject)) {
				if (other != this && other.started && !other.done && other.method == method) {
					other.done = true;
					Destroy(other);
				}
			}
		}
		switch (method) {
			case "MoveTo":
				from3 = Position;
				to3 = Vector("position", from3);
				if (args["speed"] != null) {
					time = Vector3.Distance(from3, to3) / Number("speed", 1f);
				}
				break;
			case "MoveBy":
				to3 = Vector("amount", Vector3.zero);
				break;
			case "RotateTo":
				from3 = Euler;
				Vector3 target = Vector("rotation", from3);
				to3 = from3 + new Vector3(Turn(from3.x, target.x), Turn(from3.y, target.y), Turn(from3.z, target.z));
				break;
			case "RotateBy":
				// Amounts are whole turns.
				to3 = Vector("amount", Vector3.zero) * 360f;
				break;
			case "ScaleTo":
				from3 = transform.localScale;
				to3 = Vector("scale", from3);
				break;
			case "ShakePosition":
				from3 = Position;
				to3 = Vector("amount", Vector3.zero);
				break;
			case "LookTo":
				fromRotation = transform.rotation;
				// Only a Vector3 looktarget works here; a Transform, which iTween also accepts,
				// fails this cast.
				toRotation = Quaternion.LookRotation((Vector3)args["looktarget"] - transform.position);
				break;
			case "AudioTo":
				source = GetComponent<AudioSource>();
				if (source != null) {
					from3 = new Vector3(source.volume, source.pitch, 0f);
					to3 = new Vector3(Number("volume", source.volume), Number("pitch", source.pitch), 0f);
				}
				break;
		}
	}

	// Shortest signed turn from one angle to another, in degrees.
	static float Turn(float from, float to)
	{
		return ((to - from) % 360f + 540f) % 360f - 180f;
	}

	void Update()
	{
		if (done || paused) {
			return;
		}
		if (!started) {
			delay -= Time.deltaTime;
			if (delay > 0f) {
				return;
			}
			started = true;
			Begin();
		}
		// Time always comes from Time.deltaTime here; an ignoretimescale argument, which iTween
		// honours, has no effect.
		elapsed += Time.deltaTime;
		float run = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		object value = Apply(Ease(reverse ? 1f - run : run), run);
		// For every tween but ValueTo the onupdate message carries no value here, whereas iTween
		// passes onupdateparams; an onstart message is never sent either, unlike iTween.
		Send("onupdate", value);
		if (run < 1f) {
			return;
		}
		if (loop == LoopType.none) {
			done = true;
			Send("oncomplete", args["oncompleteparams"]);
			Destroy(this);
		} else {
			elapsed = 0f;
			if (loop == LoopType.pingPong) {
				reverse = !reverse;
			} else if (method == "MoveBy" || method == "RotateBy") {
				applied = Vector3.zero;
			}
		}
	}

	// Sets the tweened property at eased fraction p (run is the plain fraction of the time); returns a ValueTo's value.
	object Apply(float p, float run)
	{
		switch (method) {
			case "MoveTo":
				Position = from3 + (to3 - from3) * p;
				break;
			case "MoveBy":
				// The move is always in local space here and a space argument is ignored, unlike
				// iTween, where Space.Self is only the default.
				transform.Translate(to3 * p - applied, Space.Self);
				applied = to3 * p;
				break;
			case "RotateTo":
				Euler = from3 + (to3 - from3) * p;
				break;
			case "RotateBy":
				transform.Rotate(to3 * p - applied, Space.Self);
				applied = to3 * p;
				break;
			case "ScaleTo":
				transform.localScale = from3 + (to3 - from3) * p;
				break;
			case "ShakePosition":
				// A random offset within the amount, shrinking to nothing; at the end the start position again.
				float left = 1f - run;
				Position = from3 + new Vector3(UnityEngine.Random.Range(-to3.x, to3.x), UnityEngine.Random.Range(-to3.y, to3.y), UnityEngine.Random.Range(-to3.z, to3.z)) * left;
				break;
			case "LookTo":
				transform.rotation = Quaternion.Slerp(fromRotation, toRotation, p);
				break;
			case "AudioTo":
				if (source != null) {
					source.volume = from3.x + (to3.x - from3.x) * p;
					source.pitch = from3.y + (to3.y - from3.y) * p;
				}
				break;
			case "ValueTo":
				return Between(args["from"], args["to"], p);
		}
		return null;
	}

	// from + (to - from) * p for a float, Vector2, Vector3 or Color.
	static object Between(object from, object to, float p)
	{
		if (from is Color) {
			Color a = (Color)from, b = (Color)to;
			return new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
		}
		if (from is Vector2) {
			Vector2 a = (Vector2)from, b = (Vector2)to;
			return new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p);
		}
		if (from is Vector3) {
			Vector3 a = (Vector3)from, b = (Vector3)to;
			return a + (b - a) * p;
		}
		float f = Convert.ToSingle(from), t = Convert.ToSingle(to);
		return f + (t - f) * p;
	}

	// Calls the method named under key on its target (key + "target", else this object).
	void Send(string key, object value)
	{
		string name = args[key] as string;
		if (name == null) {
			return;
		}
		GameObject target = args[key + "target"] as GameObject;
		if (target == null) {
			target = gameObject;
		}
		if (value == null) {
			target.SendMessage(name, SendMessageOptions.DontRequireReceiver);
		} else {
			target.SendMessage(name, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	float Ease(float t)
	{
		switch (ease) {
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, 10 - 20 * t)) / 2f;
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			default: return t;
		}
	}
}
