using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the scene player's own scenes as a user does, from fresh preferences.
public abstract class playtest
{
	StringWriter output = new StringWriter();
	bool started;

	protected playtest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	// runs the commands (opening the garage first, once) and returns what they printed
	protected string Play(params string[] commands)
	{
		if (!started)
		{
			started = true;
			sceneplayer.Start();
		}
		foreach (string command in commands)
		{
			sceneplayer.Do(command);
		}
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		Assert.DoesNotContain("Exception", text);
		Assert.DoesNotContain("no receiver", text);
		return text;
	}

	protected string StartRun(string modebutton)
	{
		return Play("tap btnstart", "tap " + modebutton, "wait 1.8");
	}

	protected static GUIText Label(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>();
	}

	protected static EasyButton Button(string name)
	{
		return GameObject.Find(name).GetComponent<EasyButton>();
	}

	protected static AnimationState Clip(string name, string clip)
	{
		return GameObject.Find(name).GetComponent<Animation>()[clip];
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name);
	}
}
