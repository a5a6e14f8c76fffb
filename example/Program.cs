// The start: loads the Menu on the plain engine stand-in, then runs one typed command a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The builder must be set before Engine.Load, which calls it to fill the scene. The first Frame
// then runs each Start before the scene is printed.
Engine.builder = Scenes.Build;
Engine.Load("Menu");
Engine.Frame();
Print();
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	try {
		Run(words[0], words.Skip(1).ToArray());
	} catch (Exception e) {
		Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace.Split(Environment.NewLine)[0]);
	}
	Print();
}

static void Run(string command, string[] words) {
	string rest = string.Join(" ", words);
	switch (command) {
	case "frames":
		// For example, frames 3 Space runs three frames with Space held. The count is parsed again
		// on each pass, and the loop stops early once the game quits.
		for (int i = 0; i < int.Parse(words[0]) && !Application.hasQuit; i++)
			Engine.Frame(words.Skip(1).ToArray());
		break;
	case "type":
		GameObject field = GameObject.Find("InputName");
		if (field == null)
			Console.WriteLine("the name field is not shown");
		else
			field.GetComponent<Text>().text = rest;
		break;
	case "click":
		// A name is clickable if an active object of that name has a Button, or if the last OnGUI
		// pass drew that text.
		if (GameObject.Find(rest)?.GetComponent<Button>() == null && !GUI.texts.Contains(rest)) {
			Console.WriteLine("no button " + rest);
			break;
		}
		Engine.click = rest;
		Engine.Frame();
		break;
	case "touch":
	case "leave":
		GameObject a = Named(words[0]), b = Named(words[1]);
		if (a == null || b == null)
			break;
		if (command == "touch")
			Engine.Touch(a, b);
		else
			Engine.Leave(a, b);
		break;
	case "show":
		GameObject shown = Named(rest);
		Rigidbody body = shown?.GetComponent<Rigidbody>();
		if (shown != null)
			Console.WriteLine(rest + (shown.activeInHierarchy ? " active" : " inactive") + " at " + shown.transform.position + (body == null ? "" : " velocity " + body.velocity));
		break;
	default:
		Console.WriteLine("unknown command " + command);
		break;
	}
}

static GameObject Named(string name) {
	GameObject found = Engine.objects.Find(o => o.name == name);
	if (found == null)
		Console.WriteLine("no object " + name);
	return found;
}

// Lists the non-empty texts of active objects first, then what OnGUI drew during the last frame.
static void Print() {
	Console.WriteLine("scene " + Application.loadedLevelName);
	foreach (Text label in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()))
		if (label != null && label.text != "")
			Console.WriteLine("text " + label.text);
	foreach (string text in GUI.texts.Where(t => t != ""))
		Console.WriteLine("gui " + text);
}
