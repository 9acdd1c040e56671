// Stand-in for the iTween tweening plug-in (not served on NuGet): MoveTo (to a "position" or along
// a "path" of nodes, drawn as straight lines), MoveBy ("amount"), at a "speed" in units per second
// or over a "time", with the easetypes the game names, and "oncomplete" sent to the target's
// scripts when done; "orienttopath" is ignored. iTweenPath holds named node lists.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutQuad,
	}

	List<Vector3> points;
	float length, duration, elapsed;
	EaseType easeType;
	string onComplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		List<Vector3> points = new List<Vector3> { target.transform.position };
		if (args["path"] is Vector3[] path)
			points.AddRange(path);
		else
			points.Add((Vector3)args["position"]);
		Launch(target, points, args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.position;
		Launch(target, new List<Vector3> { start, start + (Vector3)args["amount"] }, args);
	}

	static void Launch(GameObject target, List<Vector3> points, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.points = points;
		tween.easeType = args["easetype"] is EaseType ease ? ease : EaseType.easeOutQuad;
		tween.onComplete = args["oncomplete"] as string;
		tween.length = Length(points);
		tween.duration = args.ContainsKey("speed") ? tween.length / System.Convert.ToSingle(args["speed"]) : System.Convert.ToSingle(args["time"]);
	}

	static float Length(List<Vector3> points)
	{
		float length = 0;
		for (int i = 1; i < points.Count; i++)
			length += Vector3.Distance(points[i - 1], points[i]);
		return length;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : System.Math.Min(1, elapsed / duration);
		float eased = easeType == EaseType.linear ? t : 1 - (1 - t) * (1 - t);
		transform.position = PointAt(eased * length);
		if (t >= 1)
		{
			Destroy(this);
			if (onComplete != null)
				gameObject.SendMessage(onComplete);
		}
	}

	Vector3 PointAt(float distance)
	{
		for (int i = 1; i < points.Count; i++)
		{
			float segment = Vector3.Distance(points[i - 1], points[i]);
			if (distance <= segment && segment > 0)
				return points[i - 1] + (points[i] - points[i - 1]) * (distance / segment);
			distance -= segment;
		}
		return points[points.Count - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	void Awake()
	{
		paths[pathName] = this;
	}

	public static Vector3[] GetPath(string requestedName) => paths.TryGetValue(requestedName, out iTweenPath path) ? path.nodes.ToArray() : null;
}
