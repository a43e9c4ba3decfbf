// Stand-in for iTween, an outside tweening plug-in for Unity: ScaleTo with x, y, z, time (scaled game seconds),
// linear easing and oncomplete, run as a component on its target as iTween does.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		Vector3 s = target.transform.localScale;
		tween.from = s;
		tween.to = new Vector3(get(args, "x", s.x), get(args, "y", s.y), get(args, "z", s.z));
		tween.time = get(args, "time", 1);
		tween.oncomplete = args["oncomplete"] as string;
	}

	static float get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(from, to, elapsed / time);
		if (elapsed >= time)
		{
			Destroy(this);
			if (oncomplete != null)
				gameObject.SendMessage(oncomplete);
		}
	}
}
