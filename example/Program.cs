// The engine's part: loads the templeRun level, then turns each typed command into a click, a key
// press, a wait or a look at the scene, running a frame after it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		TempleRun.Register();
		EngineHost.Launch("templeRun");
		string line;
		// Stops at end of input or as soon as a command has quit the app, so later lines are never
		// read.
		while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
		// Input that ends without quit still goes through Application.Quit, so scripts get
		// OnApplicationQuit either way.
		if (!EngineHost.HasQuit)
		{
			Application.Quit();
		}
	}

	public static void Run(string command)
	{
		// Splits off only the first word: "wait 1.5" gives ["wait", "1.5"], while a blank line
		// gives no words, which takes the empty case and runs just a frame.
		string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words.Length == 0 ? "" : words[0])
		{
			case "":
				break;
			case "quit":
				Application.Quit();
				return;
			case "key":
				EngineHost.HoldKey(arg);
				break;
			case "wait":
				EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				// Run already steps the frames, so no extra frame follows.
				return;
			case "background":
				EngineHost.Background(true);
				break;
			case "foreground":
				EngineHost.Background(false);
				break;
			case "show":
				foreach (GameObject root in EngineHost.Objects.Where(o => o.transform.parent == null))
				{
					Show(root.transform, "");
				}
				break;
			default:
				// Any other first word is taken as a script method name, such as PlayClickBtn.
				Send(words[0], arg);
				break;
		}
		EngineHost.Frame();
	}

	static void Send(string name, string arg)
	{
		float number;
		// "0.01" arrives as the float 0.01 while "magnet" stays a string; with no argument the
		// value is null.
		object value = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : arg;
		// Only the first object in creation order whose script has the method gets the message.
		GameObject target = EngineHost.Receiver(name);
		if (target == null)
		{
			Console.WriteLine("No script has " + name);
			return;
		}
		target.SendMessage(name, value);
	}

	static void Show(Transform t, string indent)
	{
		GameObject o = t.gameObject;
		// An inactive object drops its whole subtree from the listing, even children whose own
		// flag is set.
		if (!o.active)
		{
			return;
		}
		string line = indent + o.name;
		UISprite sprite = o.GetComponent<UISprite>();
		UILabel label = o.GetComponent<UILabel>();
		UISlider slider = o.GetComponent<UISlider>();
		line += sprite == null ? "" : " sprite=" + sprite.spriteName;
		line += label == null ? "" : " text=\"" + label.text + "\"";
		line += slider == null ? "" : " slider=" + slider.sliderValue;
		line += t.localPosition.Equals(new Vector3()) ? "" : " position=" + t.localPosition;
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i), indent + "  ");
		}
	}
}
