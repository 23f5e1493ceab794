/*
 * Drives the game from text commands. Each line names an action and usually an object, found by
 * name. Host turns it into a queued call or key press, then runs one or more frames. click and hit
 * queue a call through Host.Send and run one frame so the call takes effect. wait runs sixty
 * frames per second asked. show prints the active hierarchy with texts, slider values, locked
 * buttons and sprites.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: opens "0.Welcome", runs its first frame, then reads one command a line
/// until the input ends or says quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Open("0.Welcome");
		Host.Frame();
		string line;
		// Host.quit is raised by Application.Quit during a frame, so a quit button ends the loop
		// before another line is read.
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Program.Command(line);
		}
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// Host.Named also finds inactive objects, so a hidden panel's script can still be clicked.
		GameObject target = words.Length > 1 ? Host.Named(words[1]) : null;
		if ((words[0] == "click" || words[0] == "hit") && words.Length > 1 && target == null)
		{
			Console.WriteLine("unknown object " + words[1]);
			return;
		}
		if (words[0] == "click" && words.Length > 2)
		{
			// A fourth word, such as the 9 in "click Menu MainMenuFunctions 9", becomes the
			// argument; Send converts it to the method's parameter type when the call runs.
			if (!Host.Send(target, words[2], words.Length > 3 ? words[3] : null))
			{
				Console.WriteLine("no script of " + words[1] + " has " + words[2]);
				return;
			}
			// Send only queues the call, so without this frame nothing would happen until the next
			// command.
			Host.Frame();
		}
		else if (words[0] == "hit" && words.Length > 1)
		{
			GameObject ball = Host.Prefab(new GameObject("Ball"));
			// With no third word the ball is tagged Ball; "hit LargeTarget Other" tags it Other
			// instead.
			ball.tag = words.Length > 2 ? words[2] : "Ball";
			if (!Host.Send(target, "OnTriggerEnter", ball.AddComponent<Collider>()))
			{
				Console.WriteLine(words[1] + " has no trigger");
				return;
			}
			Host.Frame();
		}
		else if (words[0] == "key" && words.Length > 1 && words[1] == "escape")
		{
			Host.PressKey(KeyCode.Escape);
			Host.Frame();
		}
		else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			// "wait 0.6" runs Math.Round(36) = 36 frames, and "wait 0.02" runs Math.Round(1.2) =
			// 1; a frame that quits stops the count.
			for (int i = 0; i < Math.Round(seconds * 60f) && !Host.quit; i++)
			{
				Host.Frame();
			}
		}
		else if (words[0] == "show")
		{
			foreach (GameObject root in Host.Roots)
			{
				Program.Show(root.transform, 0);
			}
		}
		else
		{
			Console.WriteLine("unknown command " + line.Trim());
		}
	}

	private static void Show(Transform transform, int depth)
	{
		GameObject gameObject = transform.gameObject;
		// Children are reached only through this call, so an inactive object hides its whole
		// subtree.
		if (!gameObject.activeSelf)
		{
			return;
		}
		string line = new string(' ', depth * 2) + gameObject.name;
		Text text = gameObject.GetComponent<Text>();
		Slider slider = gameObject.GetComponent<Slider>();
		Button button = gameObject.GetComponent<Button>();
		Sprite sprite = gameObject.GetComponent<SpriteRenderer>()?.sprite ?? gameObject.GetComponent<Image>()?.sprite;
		if (text != null)
		{
			line += " \"" + text.text + "\"";
		}
		if (slider != null)
		{
			line += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
		}
		if (button != null && !button.interactable)
		{
			line += " locked";
		}
		if (sprite != null)
		{
			line += " sprite " + sprite.name;
		}
		Console.WriteLine(line);
		for (int i = 0; i < transform.childCount; i++)
		{
			Program.Show(transform.GetChild(i), depth + 1);
		}
	}
}
