// A small working replacement for iTween: MoveTo and RotateTo move the object's local position or local angles
// linearly to the x, y and z given over "time" seconds of Update, then send "onComplete" to "onCompleteTarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args, false);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Add(target, args, true);
	}

	static void Add(GameObject target, Hashtable args, bool rotates)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.rotates = rotates;
		tween.from = rotates ? target.transform.localEulerAngles : target.transform.localPosition;
		tween.to = new Vector3((float)args["x"], (float)args["y"], (float)args["z"]);
	}

	void Update()
	{
		float time = (float)args["time"];
		if (elapsed >= time)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float share = Math.Min(1, elapsed / time);
		Vector3 value = new Vector3(from.x + (to.x - from.x) * share, from.y + (to.y - from.y) * share, from.z + (to.z - from.z) * share);
		if (rotates)
		{
			transform.localEulerAngles = value;
		}
		else
		{
			transform.localPosition = value;
		}
		if (share >= 1)
		{
			((GameObject)args["onCompleteTarget"]).SendMessage((string)args["onComplete"]);
		}
	}

	Hashtable args;
	bool rotates;
	Vector3 from;
	Vector3 to;
	float elapsed;
}
