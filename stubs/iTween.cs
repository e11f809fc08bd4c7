// Stand-in for iTween (Hash, MoveTo along a path with easing and oncomplete) and iTweenPath (named paths placed in the scene).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutSine
	}

	Vector3[] path;
	float time;
	EaseType easeType;
	string onComplete;
	float elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		// Only the path key moves the object here. iTween's MoveTo also accepts a position key,
		// which this stub ignores.
		tween.path = args["path"] as Vector3[];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.onComplete = args["oncomplete"] as string;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		if (easeType == EaseType.easeInOutSine)
			t = -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
		if (path != null && path.Length > 0)
			transform.position = PointAt(t);
		if (elapsed >= time)
		{
			Destroy(this);
			enabled = false;
			if (!string.IsNullOrEmpty(onComplete))
				gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
		}
	}

	// The point at fraction t of the path's length, along straight segments.
	Vector3 PointAt (float t)
	{
		// iTween curves through the path nodes; this stub does not.
		float total = 0f;
		for (int i = 1; i < path.Length; i++)
			total += Vector3.Distance(path[i - 1], path[i]);
		float d = t * total;
		for (int i = 1; i < path.Length; i++)
		{
			float len = Vector3.Distance(path[i - 1], path[i]);
			if (len > 0f && d <= len)
				return Vector3.Lerp(path[i - 1], path[i], d / len);
			d -= len;
		}
		return path[path.Length - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable ()
	{
		paths[pathName] = this;
	}

	void OnDisable ()
	{
		iTweenPath p;
		if (paths.TryGetValue(pathName, out p) && p == this)
			paths.Remove(pathName);
	}

	public static Vector3[] GetPath (string name)
	{
		iTweenPath p;
		if (name != null && paths.TryGetValue(name, out p))
			return p.nodes.ToArray();
		return null;
	}
}
