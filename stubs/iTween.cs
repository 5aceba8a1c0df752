// Replacement of iTween, the tweening script for Unity, written from the game's calls: each tween is
// a script on the tweened object, run frame by frame on game time, that ends with its object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic, easeInBack, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float delay, duration, elapsed;
	bool running, paused, backwards;

	// Key, value pairs, whatever the keys' case.
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }
	public static void RotateBy (GameObject target, Hashtable args) { Launch (target, "rotateBy", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void PunchScale (GameObject target, Hashtable args) { Launch (target, "punch", args); }

	public static void Stop (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ())
			End (tween);
	}

	public static void Pause (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ())
			tween.paused = true;
	}

	public static void Resume (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ())
			tween.paused = false;
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number (args, "delay", 0);
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	float Number (string key, float otherwise)
	{
		return Number (args, key, otherwise);
	}

	bool IsLocal { get { return args.Contains ("islocal") && (bool)args ["islocal"]; } }

	Vector3 Current {
		get {
			switch (kind) {
			case "move": return IsLocal ? transform.localPosition : transform.position;
			case "scale": case "punch": return transform.localScale;
			default: return transform.eulerAngles;
			}
		}
		set {
			if (kind == "move" && IsLocal)
				transform.localPosition = value;
			else if (kind == "move")
				transform.position = value;
			else if (kind == "scale" || kind == "punch")
				transform.localScale = value;
			else
				transform.eulerAngles = value;
		}
	}

	// A tween that starts replaces the one of the same kind running on its object.
	void Begin ()
	{
		foreach (var other in GetComponents<iTween> ())
			if (other != this && other.running && other.kind == kind)
				End (other);
		running = true;
		from = Current;
		Vector3 given = new Vector3 (Number ("x", 0), Number ("y", 0), Number ("z", 0));
		Vector3 kept = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		if (kind == "rotateBy" || kind == "punch")
			to = kind == "rotateBy" ? from + given : given;
		else if (kind == "rotate")
			to = from + new Vector3 (Mathf.DeltaAngle (from.x, kept.x), Mathf.DeltaAngle (from.y, kept.y), Mathf.DeltaAngle (from.z, kept.z));
		else
			to = kept;
		float distance = (kind == "punch" ? given : to - from).magnitude;
		duration = args.Contains ("speed") ? distance / Number ("speed", 1) : Number ("time", 1);
	}

	static void End (iTween tween)
	{
		tween.running = false;
		tween.enabled = false;
		Destroy (tween);
	}

	void Update ()
	{
		if (paused)
			return;
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			Begin ();
		}
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp01 (elapsed / duration) : 1;
		float eased = Ease (backwards ? 1 - t : t);
		// A punch shakes about where it was and settles back there by its end.
		Current = kind == "punch" ? from + to * (Mathf.Sin (eased * Mathf.PI * 6) * (1 - eased)) : from + (to - from) * eased;
		if (t < 1)
			return;
		var loop = args.Contains ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
		if (loop != LoopType.none) {
			elapsed = 0;
			backwards = loop == LoopType.pingPong && !backwards;
			return;
		}
		End (this);
		string message = args ["oncomplete"] as string;
		if (!string.IsNullOrEmpty (message))
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (message, null, SendMessageOptions.DontRequireReceiver);
	}

	float Ease (float t)
	{
		const float back = 1.70158f;
		// Only four ease types exist here, and easetype must be an EaseType value. iTween also
		// accepts the ease's name as a string, which this cast rejects.
		switch (t <= 0 || t >= 1 || !args.Contains ("easetype") ? EaseType.linear : (EaseType)args ["easetype"]) {
		case EaseType.easeOutElastic:
			return Mathf.Pow (2, -10 * t) * Mathf.Sin ((t - 0.075f) * 2 * Mathf.PI / 0.3f) + 1;
		case EaseType.easeInBack:
			return t * t * ((back + 1) * t - back);
		case EaseType.easeInOutBack:
			const float s = back * 1.525f;
			t *= 2;
			return t < 1 ? 0.5f * t * t * ((s + 1) * t - s) : 0.5f * ((t - 2) * (t - 2) * ((s + 1) * (t - 2) + s) + 2);
		default:
			return t;
		}
	}
}
