// Stand-in for iTween, the tweening library the popups call: MoveTo moves one named axis of an
// object to a value over a time, counted in scaled time, and a new MoveTo replaces the object's
// running move; Hash makes the table of a move from key/value pairs.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private int axis;

	private float from;

	private float to;

	private float time;

	private float spent;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween move = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		move.axis = args.ContainsKey("x") ? 0 : args.ContainsKey("y") ? 1 : 2;
		move.to = Convert.ToSingle(args["xyz".Substring(move.axis, 1)]);
		move.time = Convert.ToSingle(args["time"]);
		move.from = target.transform.position[move.axis];
		move.spent = 0f;
		move.enabled = true;
	}

	private void Update()
	{
		this.spent += Time.deltaTime;
		float done = this.time > 0f ? Math.Min(1f, this.spent / this.time) : 1f;
		Vector3 position = base.transform.position;
		position[this.axis] = this.from + (this.to - this.from) * done;
		base.transform.position = position;
		if (done >= 1f)
		{
			base.enabled = false;
		}
	}
}
