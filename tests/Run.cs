using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a new run of the example: the scripts' statics and PlayerPrefs cleared,
/// "0.Welcome" opened and its first frame run, and what the game prints caught.
/// </summary>
public abstract class Run
{
	private readonly StringWriter output = new StringWriter();

	protected Run()
	{
		foreach (Type type in typeof(MainMenu).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
			{
				field.SetValue(null, null);
			}
		}
		Host.Reset();
		Console.SetOut(this.output);
		Scenes.Register();
		Host.Open("0.Welcome");
		Host.Frame();
	}

	protected string Printed => this.output.ToString();

	/// <summary>
	/// Types the lines into the example and gives what the game printed meanwhile.
	/// </summary>
	protected string Type(params string[] lines)
	{
		int from = this.output.GetStringBuilder().Length;
		foreach (string line in lines)
		{
			Program.Command(line);
		}
		string printed = this.output.ToString().Substring(from);
		Assert.DoesNotContain("error in", printed);
		return printed;
	}

	/// <summary>
	/// Presses a menu button that loads "1.Shoot" and waits through the countdown, into play.
	/// </summary>
	protected string Play(string click)
	{
		return this.Type("click Menu " + click, "wait 4.2");
	}

	protected static bool Shows(string name)
	{
		return Host.Named(name).activeInHierarchy;
	}

	protected static string Text(string name)
	{
		return Host.Named(name).GetComponent<Text>().text;
	}

	protected static int Count(string name)
	{
		return Host.Roots.Count(g => g.name == name);
	}
}
