/*
 * Runs the game without the engine from standard input. Main registers the scene builders, prints
 * "level <name>" whenever a level loads, asks for the main menu, then reads one command per line.
 * Run maps the first word of a command to a Host input setter, a frame step, a level load, a
 * message or a dump. Show, Members and Format print the dumps through reflection. Any exception a
 * command throws prints as one error line and the loop goes on.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Stands in for the engine's player: it lays out the scenes, opens the main menu and carries out
/// the commands read from standard input, one a line, until its end or "quit".
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register();
		Host.levelLoaded = delegate (string level) { Console.WriteLine("level " + level); };
		Application.LoadLevel("MainMenu");
		string line;
		// Only a trimmed line that is exactly "quit" stops here; "quit now" reaches Run and is
		// reported as unknown.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// A blank line gives no words and is skipped without a message.
				if (words.Length > 0 && !Run(words))
				{
					Console.WriteLine("error: unknown command: " + line);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			// Tested after every command, so a quit that is raised during a command's frames stops
			// the run once that command is done.
			if (Host.quitting)
			{
				Console.WriteLine("quit");
				return;
			}
		}
	}

	/// <summary>
	/// Button and axis names may hold spaces ("Switch Weapon", "Mouse X"): all words but the last.
	/// </summary>
	static bool Run (string[] w)
	{
		// For "key Switch Weapon down" this joins two words from index 1 into "Switch Weapon";
		// Math.Max keeps a one-word command from asking for a count of -1.
		string name = string.Join(" ", w, 1, Math.Max(0, w.Length - 2));
		switch (w[0])
		{
		case "load":
			Application.LoadLevel(w[1]);
			break;
		case "frames":
			int count = int.Parse(w[1]);
			// With no duration each frame lasts one sixtieth of a second; "frames 3 0.5" runs
			// three half-second frames.
			float seconds = w.Length > 2 ? Number(w[2]) : 1 / 60f;
			for (int i = 0; i < count; i++)
			{
				Host.Frame(seconds);
			}
			break;
		case "platform":
			Host.SetPlatform((RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1]));
			break;
		case "pref":
			PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
			break;
		case "mouse":
			// Exactly three words set the position, as in "mouse 10 20"; otherwise only "down"
			// holds the button and any other word releases it.
			if (w.Length == 3)
			{
				Host.SetMousePosition(new Vector3(Number(w[1]), Number(w[2]), 0));
			}
			else
			{
				Host.SetMouseButton(w[1] == "down");
			}
			break;
		case "key":
			Host.SetButton(name, w[w.Length - 1] == "down");
			break;
		case "axis":
			Host.SetAxis(name, Number(w[w.Length - 1]));
			break;
		case "touch":
			// The delta is used only when both of its words are present and is zero otherwise; the
			// phase name is matched ignoring case.
			Host.SetTouch(int.Parse(w[1]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2], true), new Vector2(Number(w[3]), Number(w[4])),
				w.Length > 6 ? new Vector2(Number(w[5]), Number(w[6])) : new Vector2(0, 0));
			break;
		case "send":
			GameObject.Find(w[1]).SendMessage(w[2]);
			break;
		case "show":
			Show(w[1]);
			break;
		case "static":
			// The name is looked up among the game's types first, then as a UnityEngine type, so
			// "static Time" finds UnityEngine.Time; if both fail, type is null and Members throws.
			Type type = typeof(ACT_BUTTON).Assembly.GetType(w[1]) ?? typeof(Host).Assembly.GetType("UnityEngine." + w[1]);
			Members(type, null, w[1] + ".", BindingFlags.Public | BindingFlags.Static);
			break;
		default:
			return false;
		}
		return true;
	}

	static float Number (string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Show (string name)
	{
		GameObject o = Host.objects.Find(g => g.name == name);
		if (o == null)
		{
			throw new ArgumentException("no object named " + name);
		}
		Transform t = o.transform;
		Console.WriteLine(name + " active=" + o.activeInHierarchy + " position=" + t.position + " localPosition=" + t.localPosition
			+ " eulerAngles=" + t.eulerAngles + " localScale=" + t.localScale);
		foreach (Component component in o.GetComponents(typeof(Component)))
		{
			Members(component.GetType(), component, component.GetType().Name + ".", BindingFlags.Public | BindingFlags.Instance);
		}
	}

	/// <summary>
	/// A line for each public field and property but those that every component has; a
	/// [Serializable] object's members follow one level down.
	/// </summary>
	static void Members (Type type, object owner, string prefix, BindingFlags flags)
	{
		foreach (MemberInfo member in type.GetMembers(flags))
		{
			FieldInfo field = member as FieldInfo;
			PropertyInfo property = member as PropertyInfo;
			// Only fields and properties are printed, and the members declared on Component or
			// UnityEngine.Object are left out.
			if ((field == null && property == null) || member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object))
			{
				continue;
			}
			object value = field != null ? field.GetValue(owner) : property.GetValue(owner, null);
			// Serializable class values expand with the member's name added to the prefix, as in
			// "M_Agent_Regular.motor.movement.maxForwardSpeed = 6"; structs, strings and engine
			// objects each print on one line.
			if (value != null && !(value is UnityEngine.Object) && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is string))
			{
				Members(value.GetType(), value, prefix + member.Name + ".", BindingFlags.Public | BindingFlags.Instance);
			}
			else
			{
				Console.WriteLine("  " + prefix + member.Name + " = " + Format(value));
			}
		}
	}

	static string Format (object value)
	{
		// Engine objects print by name and arrays only by their length.
		if (value is UnityEngine.Object)
		{
			return ((UnityEngine.Object)value).name;
		}
		if (value is Array)
		{
			return "array of " + ((Array)value).Length;
		}
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
