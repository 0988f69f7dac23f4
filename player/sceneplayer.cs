// The scene player: the host's part that Unity plays in the game. It loads garagescene, runs one
// frame, then takes commands on standard input (see README.md); tap, enter and drive each run
// one frame after the event, as the engine would.
using System;
using System.Globalization;
using UnityEngine;

public static class sceneplayer
{
	public const float frame = 0.02f;

	public static void Main()
	{
		Start();
		while (Do(Console.ReadLine() ?? "quit"))
		{
		}
	}

	public static void Start()
	{
		Engine.build = scenes.Build;
		Engine.Load("garagescene");
		Engine.Frame(frame);
	}

	// runs one command; false after quit
	public static bool Do(string line)
	{
		string command = line.Trim().Split(' ')[0];
		string name = line.Trim().Substring(command.Length).Trim();
		GameObject target = GameObject.Find(name);
		switch (command)
		{
			case "tap":
				EasyButton button = target ? target.GetComponent<EasyButton>() : null;
				if (!button || !button.Tap())
				{
					Console.WriteLine("nothing answers at " + name);
				}
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(name) / frame); i > 0; i--)
				{
					Engine.Frame(frame);
				}
				return true;
			case "enter":
				GameObject car = GameObject.FindWithTag("Player");
				if (!car || !target || !target.GetComponent<Collider>())
				{
					Console.WriteLine("nothing to enter at " + name);
					return true;
				}
				car.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
				break;
			case "drive":
				RCCCarControllerV2.km += Number(name);
				break;
			case "show":
				foreach (GameObject go in Engine.Objects)
				{
					if (go.activeInHierarchy)
					{
						Console.WriteLine(go.ToString());
					}
				}
				return true;
			case "prefs":
				foreach (var pref in Engine.Prefs)
				{
					Console.WriteLine(pref.Key + " = " + pref.Value);
				}
				return true;
			case "quit":
				Engine.Quit();
				return false;
			default:
				Console.WriteLine("commands: tap NAME, wait SECONDS, enter NAME, drive KM, show, prefs, quit");
				return true;
		}
		Engine.Frame(frame);
		return true;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
