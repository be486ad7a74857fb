// The engine player's part, in a console: runs the frame loop of the engine stand-in, takes typed
// commands from standard input and prints the screen after each one.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Session
{
	public const string usage = "commands: click X Y | drag DX DY | key escape | wait SECONDS | press NAME | show | quit";
	TextWriter output;

	/// <summary>
	/// Loads the menu and runs a second of frames.
	/// </summary>
	public Session(TextWriter output, int seed)
	{
		this.output = output;
		Debug.output = output;
		UnityEngine.Random.seed = seed;
		scenes.register();
		Player.load(0);
		frames(50);
	}

	/// <summary>
	/// Runs one command and prints the screen; false once the user quits.
	/// </summary>
	public bool command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		string verb = words.Length == 0 ? "" : words[0];
		bool two_numbers = numbers.Length == 2 && !numbers.Any(float.IsNaN);
		if (verb == "quit")
			return false;
		if (verb == "click" && two_numbers)
			tap(numbers[0], numbers[1]);
		else if (verb == "drag" && two_numbers)
			drag(numbers[0], numbers[1]);
		else if (line.Trim() == "key escape")
		{
			Input.key_down = KeyCode.Escape;
			frames(5);
		}
		else if (verb == "wait" && numbers.Length == 1 && numbers[0] >= 0)
			frames((int)Math.Round(numbers[0] / Player.step));
		else if (verb == "press" && words.Length == 2)
			press(words[1]);
		else if (verb != "show")
		{
			output.WriteLine("unknown command: " + line.Trim() + " (" + usage + ")");
			return true;
		}
		show();
		return true;
	}

	void frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Player.frame();
			Input.mouse_down = false;
			Input.mouse_up = false;
			Input.key_down = KeyCode.None;
			Input.touches = new Touch[0];
		}
	}

	/// <summary>
	/// A person's tap at a point of the screen as printed (top-left origin): down, up 0.1 s
	/// later, half a second in all.
	/// </summary>
	void tap(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouse_down = true;
		frames(5);
		Input.mouse_up = true;
		frames(20);
	}

	/// <summary>
	/// A finger moving DX right and DY up in 30 frames, slowing down as a finger does.
	/// </summary>
	void drag(float dx, float dy)
	{
		for (int i = 0; i < 30; i++)
		{
			float part = 2f * (30 - i) / (30 * 31);
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx * part, dy * part) } };
			frames(1);
		}
	}

	/// <summary>
	/// The UI's press of a button handler on an active object, such as the advertise panel's.
	/// </summary>
	void press(string name)
	{
		var pressed = find<MonoBehaviour>().SelectMany(mb => handlers(mb).Where(m => m.Name == name).Select(m => (mb, m))).ToList();
		if (pressed.Count == 0)
			output.WriteLine("nothing to press: " + name);
		foreach (var (mb, m) in pressed)
			m.Invoke(mb, null);
		frames(25);
	}

	/// <summary>
	/// The handlers that the UI's buttons call, named onclick_.
	/// </summary>
	static MethodInfo[] handlers(MonoBehaviour mb)
	{
		return mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => m.Name.StartsWith("onclick_")).ToArray();
	}

	public void show()
	{
		output.WriteLine("-- scene " + Application.loadedLevel + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s --");
		foreach (GUI.Drawn d in GUI.drawn)
			output.WriteLine(d.kind + " " + d.name + " " + rect(d.rect) + (string.IsNullOrEmpty(d.text) ? "" : " \"" + d.text.Replace("\n", "\\n") + "\""));
		foreach (GUITexture t in find<GUITexture>().Where(t => t.enabled))
		{
			Rect r = t.pixelInset;
			output.WriteLine("guitexture " + t.gameObject.name + " (" + t.texture.name + ") " + rect(new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height)));
		}
		foreach (MonoBehaviour mb in find<MonoBehaviour>().Where(mb => handlers(mb).Any()))
			output.WriteLine("panel " + mb.gameObject.name + ": " + string.Join(" | ", handlers(mb).Select(m => "press " + m.Name)));
		foreach (AudioSource a in find<AudioSource>())
			output.WriteLine("audio " + a.gameObject.name + (a.mute ? " muted" : " on") + ", played " + a.plays);
		if (!find<MouseLook>().Any())
			return;
		Transform cam = Camera.main.transform;
		Vector3 ahead = cam.forward;
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "camera yaw {0:0.0} pitch {1:0.0} fov {2}", yaw(ahead), pitch(ahead), Camera.main.fieldOfView));
		foreach (car_AI biker in find<car_AI>())
		{
			Transform b = biker.transform;
			Vector3 to = b.position + b.rotation * biker.GetComponent<BoxCollider>().center - cam.position;
			float right = (yaw(to) - yaw(ahead) + 540) % 360 - 180;
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "biker x {0:0.0} z {1:0.0} heading {2}: {3:0.0} right, {4:0.0} up of the crosshair",
				b.position.x, b.position.z, biker.is_straight ? "+x" : "-x", right, Math.Round(pitch(to) - pitch(ahead), 1) + 0.0));
		}
	}

	static string rect(Rect r)
	{
		return string.Format(CultureInfo.InvariantCulture, "[{0},{1} {2}x{3}]", r.x, r.y, r.width, r.height);
	}

	static float yaw(Vector3 v)
	{
		return (float)(Math.Atan2(v.x, v.z) * 180 / Math.PI);
	}

	static float pitch(Vector3 v)
	{
		return (float)(Math.Atan2(v.y, Math.Sqrt(v.x * v.x + v.z * v.z)) * 180 / Math.PI);
	}

	static T[] find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var session = new Session(Console.Out, args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
		Console.WriteLine(Session.usage);
		session.show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!session.command(line))
				break;
		}
	}
}
