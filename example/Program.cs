// The game's start, playing Unity's part on the platform named as its argument (Android if none):
// registers the scene builders, loads MainMenu, then reads a player's commands, one a line (see the
// README). An error in a command is printed and it goes on.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
	/// <summary>
	/// Lets set and show reach private fields and properties too; the method lookup in the default
	/// case does not use these flags, so commands can call only public methods.
	/// </summary>
	const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Main (string[] args) {
		// The name must match a RuntimePlatform member exactly; a bad one throws here, outside
		// Execute's catch, and stops the program.
		if (args.Length > 0)
			Application.platform = Enum.Parse<RuntimePlatform> (args [0]);
		Scenes.Register ();
		Execute ("load MainMenu");
		string line;
		while (!Player.quit && (line = Console.ReadLine ()) != null)
			Execute (line);
	}

	public static void Execute (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#"))
			return;
		try {
			Command (words);
		} catch (Exception e) {
			// Methods run through reflection wrap their exceptions, so the inner exception's
			// message is the script's own.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	static void Command (string[] words) {
		// Only set and show use this; for "set Gamehandler.level 3" it holds Gamehandler and
		// level.
		string[] path = words.Length > 1 ? words [1].Split ('.') : null;
		switch (words [0]) {
		case "load":
			Application.LoadLevel (words [1]);
			break;
		case "wait":
			// Returns before the end of the method, so the two frames that other commands add are
			// not run on top of the wait.
			Player.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			return;
		case "key":
			Player.Press (Enum.Parse<KeyCode> (words [1]));
			break;
		case "touch":
			Player.Touch (Enum.Parse<TouchPhase> (words [1]), new Vector2 ((float)Convert (words [2], typeof (float)), (float)Convert (words [3], typeof (float))));
			break;
		case "trigger":
			// "trigger enter Gamehandler" sends OnTriggerEnter, with the Car's Collider, to every
			// component on the object of the first active Gamehandler.
			Collider car = GameObject.FindWithTag ("Car").GetComponent<Collider> ();
			((Component)Components (words [2], false) [0]).gameObject.SendMessage ("OnTrigger" + char.ToUpper (words [1] [0]) + words [1].Substring (1), car);
			break;
		case "set":
			// Sets the field on every instance, inactive ones included, converting the third word
			// to the field's type.
			foreach (Object target in Components (path [0], true)) {
				FieldInfo field = target.GetType ().GetField (path [1], members) ?? throw new Exception (path [0] + " has no field " + path [1]);
				field.SetValue (target, Convert (words [2], field.FieldType));
			}
			return;
		case "show":
			// Follows the rest of the path, one field or property at a time, from each component;
			// with no further steps, Aggregate returns the component itself.
			foreach (Object target in Components (path [0], true))
				Console.WriteLine (target.name + ": " + Format (path.Skip (1).Aggregate ((object)target, Member)));
			return;
		case "quit":
			Application.Quit ();
			return;
		default:
			path = words [0].Split ('.');
			foreach (Object target in Components (path [0], true)) {
				// Calls the method on every instance, inactive ones too, converting each later
				// word to the matching parameter's type; a missing word throws and extra words are
				// ignored.
				MethodInfo method = target.GetType ().GetMethod (path [1]) ?? throw new Exception (path [0] + " has no method " + path [1]);
				method.Invoke (target, method.GetParameters ().Select ((p, i) => Convert (words [i + 1], p.ParameterType)).ToArray ());
			}
			break;
		}
		// the rest of the frame the command came in, and the next one
		Player.Run (2 / 60f);
	}

	static Object[] Components (string typeName, bool includeInactive) {
		// Gamehandler only locates the scripts' assembly; the first type there with that simple
		// name is taken.
		Type type = typeof (Gamehandler).Assembly.GetTypes ().FirstOrDefault (t => t.Name == typeName) ?? throw new Exception ("no type " + typeName);
		Object[] found = Object.FindObjectsOfType (type, includeInactive);
		return found.Length > 0 ? found : throw new Exception ("no " + typeName + " in the scene");
	}

	static object Convert (string value, Type type) {
		return type.IsEnum ? Enum.Parse (type, value) : System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}

	static object Member (object owner, string name) {
		Type type = owner.GetType ();
		FieldInfo field = type.GetField (name, members);
		PropertyInfo property = type.GetProperty (name, members);
		return field != null ? field.GetValue (owner) : property != null ? property.GetValue (owner) : throw new Exception (type.Name + " has no " + name);
	}

	static string Format (object value) {
		// The string case comes before IEnumerable because a string is itself enumerable and would
		// otherwise print char by char.
		switch (value) {
		case null:
			return "null";
		case GameObject gameObject:
			return gameObject.activeInHierarchy ? "active" : "inactive";
		case UnityEngine.UI.Text text:
			return text.text;
		case string s:
			return s;
		case IEnumerable list:
			return string.Join (" | ", list.Cast<object> ().Select (Format));
		default:
			return System.Convert.ToString (value, CultureInfo.InvariantCulture);
		}
	}
}
