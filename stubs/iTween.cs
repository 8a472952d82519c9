// Replacement for the iTween library (not its code): the tweens the scripts start, written from
// their calls. Each is a component on the target that moves a value from where it is to the one
// given over "time" seconds of scaled time, then sends "oncomplete" and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInSine
	}

	string property;
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "position", args, false);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotation", args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args, false);
	}

	/// <summary>
	/// Starts at the value given and returns to the current scale.
	/// </summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args, true);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "alpha", args, false);
	}

	static void Launch(GameObject target, string property, Hashtable args, bool reverse)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.property = property;
		object value = args[property];
		Vector3 given = value is Vector3 ? (Vector3)value : new Vector3(Convert.ToSingle(value), 0, 0);
		tween.from = reverse ? given : tween.Read();
		tween.to = reverse ? tween.Read() : given;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
		if(reverse)
			tween.Write(tween.from);
	}

	Vector3 Read()
	{
		switch(property)
		{
			case "position": return transform.position;
			case "rotation": return transform.localEulerAngles;
			case "scale": return transform.localScale;
			default: return new Vector3(renderer.material.color.a, 0, 0);
		}
	}

	void Write(Vector3 value)
	{
		switch(property)
		{
			case "position": transform.position = value; break;
			case "rotation": transform.localEulerAngles = value; break;
			case "scale": transform.localScale = value; break;
			default:
				Color c = renderer.material.color;
				c.a = value.x;
				renderer.material.color = c;
				break;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		float eased = ease == EaseType.easeInSine ? 1 - (float)Math.Cos(t * Math.PI / 2) : t;
		Write(from + (to - from) * eased);
		if(t >= 1)
		{
			Destroy(this);
			if(oncomplete != null)
				oncompletetarget.SendMessage(oncomplete);
		}
	}
}
