// Stand-in for iTween: a small working replacement for the tweens the scripts call, linear only, advanced in the engine's frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	public enum LoopType { none, loop }

	string kind;
	Vector3 from, to;
	float elapsed, time, delay;
	bool loop;

	public static Hashtable Hash(params object[] args) {
		var h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}
	public static void MoveTo(GameObject target, Hashtable args) => Begin(target, "move", args, target.transform.position);
	public static void ScaleTo(GameObject target, Hashtable args) => Begin(target, "scale", args, target.transform.localScale);

	// Sets the sprite's alpha to "a", then after "delay" tweens it back to what it was.
	public static void FadeFrom(GameObject target, Hashtable args) {
		SpriteRenderer r = target.GetComponent<SpriteRenderer>();
		float a = r.color.a;
		r.color.a = Convert.ToSingle(args["a"]);
		Begin(target, "fade", args, new Vector3(r.color.a, 0, 0)).to = new Vector3(a, 0, 0);
	}

	// A new tween of a kind replaces the one of that kind running on the object; it runs from the current values to the axes given.
	static iTween Begin(GameObject target, string kind, Hashtable args, Vector3 current) {
		iTween t = target.components.OfType<iTween>().FirstOrDefault(c => c.kind == kind) ?? target.AddComponent<iTween>();
		t.kind = kind;
		t.from = current;
		t.to = new Vector3(Axis(args, "x", current.x), Axis(args, "y", current.y), Axis(args, "z", current.z));
		t.elapsed = 0;
		t.time = Convert.ToSingle(args["time"]);
		t.delay = Convert.ToSingle(args["delay"]);
		t.loop = args["looptype"] is LoopType.loop;
		return t;
	}
	static float Axis(Hashtable args, string axis, float current) => args[axis] == null ? current : Convert.ToSingle(args[axis]);

	void Update() {
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (elapsed >= time) {
			if (!loop) return;
			elapsed = 0;
		}
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float p = elapsed / time;
		var v = new Vector3(from.x + (to.x - from.x) * p, from.y + (to.y - from.y) * p, from.z + (to.z - from.z) * p);
		if (kind == "move") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else gameObject.GetComponent<SpriteRenderer>().color.a = v.x;
	}
}
