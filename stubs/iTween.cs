// Replacement for the iTween tweening library: RotateBy and MoveTo with linear easing, as a component that advances
// each Update.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingPong }

	Vector3 turn;
	bool move;
	float toY, startY, time = 1, elapsed;
	LoopType loop;
	Quaternion startRotation;
	bool back;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>"y" is in whole turns: 1 is 360 degrees.</summary>
	public static void RotateBy (GameObject target, Hashtable args) {
		Add(target, args).turn = new Vector3(0, Get(args, "y", 0) * 360, 0);
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = Add(target, args);
		tween.move = true;
		tween.toY = Get(args, "y", target.transform.position.y);
	}

	static iTween Add (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.time = Get(args, "time", 1);
		if (args.ContainsKey("looptype"))
			tween.loop = (LoopType)args["looptype"];
		return tween;
	}

	static float Get (Hashtable args, string key, float fallback) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	void Start () {
		startRotation = transform.rotation;
		startY = transform.position.y;
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed >= time) {
			if (loop == LoopType.none) {
				elapsed = time;
				Destroy(this);
			} else {
				elapsed -= time;
				back = loop == LoopType.pingPong && !back;
			}
		}
		// Motion is always linear and any easetype argument is ignored, whereas iTween's own
		// default easing is easeOutExpo.
		float k = back ? 1 - elapsed / time : elapsed / time;
		if (move)
			transform.position = new Vector3(transform.position.x, startY + (toY - startY) * k, transform.position.z);
		else
			transform.rotation = startRotation * Quaternion.Euler(turn * k);
	}
}
