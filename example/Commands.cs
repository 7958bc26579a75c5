/*
 * The player's input, one command a line: taps on buttons, pointer presses, drives and crashes
 * turned into the calls that the engine makes on the scripts, and a look at the scene.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Public instance members, inherited ones included, for the member listing in
	/// Show(GameObject).
	/// </summary>
	const BindingFlags Public = BindingFlags.Public | BindingFlags.Instance;
	/// <summary>
	/// Members declared on these engine classes are left out of the listing. This drops name, tag,
	/// gameObject, transform, enabled and isActiveAndEnabled, so each component line shows only its
	/// own fields and properties. Disabled state is printed separately.
	/// </summary>
	static readonly Type[] EngineBases = { typeof(UnityEngine.Object), typeof(Component), typeof(Behaviour) };

	/// <summary>Loads a scene and runs its first frame, as the game does when it starts.</summary>
	public static void Open(int scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	/// <summary>
	/// Splits the line on spaces: the first word picks the command, and the rest are arguments.
	/// Object names are the leading arguments, and numbers or other names are read from the end, so
	/// object names may contain spaces. For example, "move Main Camera 1 2 3" gives "Main Camera"
	/// and the position (1, 2, 3).
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string[] args = words.Skip(1).ToArray();
		try {
			switch (words[0]) {
			// Turns seconds into frames: "wait 1" runs 50 frames of 0.02 seconds each.
			case "wait": Frames(Number(args, 0), null); break;
			case "tap": Tap(args[0]); break;
			case "down": Touch(Find(args, 0), "OnPointerDown", new PointerEventData()); break;
			case "up": Touch(Find(args, 0), "OnPointerUp", new PointerEventData()); break;
			// For "enter Tank Parking", the zone is the last word, so zone names can't contain
			// spaces. The Collider passed is the zone's first Collider, or null if it has none.
			case "enter": Touch(Find(args, 1), "OnTriggerEnter", Named(args[^1]).GetComponent<Collider>()); break;
			case "hit": Touch(Find(args, 1), "OnCollisionEnter", new Collision(Named(args[^1]))); break;
			case "stay":
				// The zone is looked up once, before any frame runs. Its name is the
				// second-to-last word, and the seconds are the last word, as in "stay Tank Parking
				// 2".
				GameObject zone = Named(args[^2]);
				Frames(Number(args, 0), () => Touch(Find(args, 2), "OnTriggerStay", zone.GetComponent<Collider>()));
				break;
			// The last three words are x, y and z, and the rest name the object.
			case "move": Find(args, 3).transform.position = Vector(args); break;
			case "turn": Find(args, 3).transform.eulerAngles = Vector(args); break;
			// The last three words are the component's type name, the member and the value, as in
			// "set Tank RCCCarControllerV2 steeringWheelControl true".
			case "set": Set(Find(args, 3), args[^3], args[^2], args[^1]); break;
			// The axis keeps this value until the next scroll, so Input.GetAxis returns it on
			// every later frame.
			case "scroll": Engine.SetAxis("Mouse ScrollWheel", Number(args, 0)); break;
			case "show":
				if (args.Length == 0)
					Show();
				else
					Show(Find(args, 0));
				break;
			default: Console.WriteLine("Unknown command: " + words[0]); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine("Can't do \"" + line + "\": " + e.Message);
		}
	}

	/// <summary>The object named by the words that the last <paramref name="trailing"/> arguments leave.</summary>
	static GameObject Find(string[] args, int trailing)
	{
		// Joins all but the last trailing arguments. With ["Main", "Camera", "1", "2", "3"] and
		// trailing 3, this gives "Main Camera".
		return Named(string.Join(" ", args.Take(args.Length - trailing)));
	}

	static GameObject Named(string name)
	{
		// Takes the first match in creation order, so with duplicate names the earliest object
		// wins. Inactive objects are found too.
		return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named \"" + name + "\"");
	}

	static float Number(string[] args, int fromEnd)
	{
		// fromEnd 0 is the last argument. The invariant culture makes "0.5" parse the same under
		// any system locale.
		return float.Parse(args[args.Length - 1 - fromEnd], CultureInfo.InvariantCulture);
	}

	static Vector3 Vector(string[] args)
	{
		return new Vector3(Number(args, 2), Number(args, 1), Number(args, 0));
	}

	static void Frames(float seconds, Action eachFrame)
	{
		// Rounds to the nearest frame count, so "wait 0.5" runs 25 frames. A negative time, or one
		// under half a frame, runs none.
		for (int i = (int)Math.Round(seconds / Engine.FrameSeconds); i > 0; i--) {
			// The callback runs before each frame, so a stay message reaches the scripts before
			// that frame's Update.
			eachFrame?.Invoke();
			Engine.Frame();
		}
	}

	/// <summary>A button's OnClick: the public method of that name on the active scene's scripts.</summary>
	static void Tap(string method)
	{
		// Picks the first script, on an active object in creation order, whose type has a public
		// parameterless method of that name. The script's enabled flag is not checked.
		MonoBehaviour target = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
		if (target == null)
			throw new ArgumentException("no button calls " + method + " here");
		Engine.Send(target, method);
	}

	/// <summary>An event from the event system or physics, to the scripts of an active object.</summary>
	static void Touch(GameObject o, string message, object argument)
	{
		// An inactive object gets nothing. On an active object, every MonoBehaviour receives the
		// message, disabled ones included.
		if (o.activeInHierarchy)
			foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
				Engine.Send(b, message, argument);
	}

	static void Set(GameObject o, string componentName, string member, string value)
	{
		// Components are matched by the type's short name, and the first match wins.
		Component c = o.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == componentName)
			?? throw new ArgumentException(o.name + " has no " + componentName);
		FieldInfo field = c.GetType().GetField(member);
		PropertyInfo property = c.GetType().GetProperty(member);
		if (field == null && property == null)
			throw new ArgumentException(componentName + " has no " + member);
		// Converts the text to the member's type; for example, "true" becomes a bool. When both a
		// field and a property have the name, the field is set.
		object v = Convert.ChangeType(value, field?.FieldType ?? property.PropertyType, CultureInfo.InvariantCulture);
		if (field != null)
			field.SetValue(c, v);
		else
			property.SetValue(c, v);
	}

	static void Show()
	{
		GameObject[] active = Engine.Objects.Where(o => o.activeInHierarchy).ToArray();
		Console.WriteLine("Scene " + Engine.SceneName + ", time scale " + Time.timeScale);
		Console.WriteLine("Active: " + string.Join(", ", active.Select(o => o.name)));
		foreach (Text text in active.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled))
			Console.WriteLine("Text " + text.name + ": " + text.text);
		if (File.Exists(PlayerPrefs.FilePath))
			Console.WriteLine("PlayerPrefs: " + string.Join(", ", File.ReadAllLines(PlayerPrefs.FilePath)));
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", tag " + o.tag
			+ ", position " + o.transform.position + ", rotation " + o.transform.eulerAngles);
		// Transform is skipped because the header line already shows position and rotation.
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform))) {
			var members = c.GetType().GetFields(Public).Where(f => !EngineBases.Contains(f.DeclaringType)).Select(f => (f.Name, f.GetValue(c)))
				.Concat(c.GetType().GetProperties(Public).Where(p => !EngineBases.Contains(p.DeclaringType)).Select(p => (p.Name, p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ": "
				+ string.Join(", ", members.Select(m => m.Name + "=" + Format(m.Item2))));
		}
	}

	static string Format(object value)
	{
		// A destroyed object equals null through the overloaded ==, so it prints "null" rather
		// than a stale name.
		if (value is UnityEngine.Object o)
			return o == null ? "null" : o.name;
		// Strings are excluded so they print whole instead of as characters. Arrays print
		// recursively, as in "[ArmyTruck, Tank, Jeep]".
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
