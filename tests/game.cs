// Test helper: a fresh start of the game through the example host, with typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class game
{
	StringWriter output = new StringWriter();
	Session session;
	public string screen = "";

	/// <summary>
	/// The static fields' first values, taken before any run.
	/// </summary>
	static List<(FieldInfo field, object value)> statics = new[] { typeof(Gun).Assembly, typeof(Player).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => !t.Name.StartsWith("<") && !t.ContainsGenericParameters)
		.SelectMany(t =>
		{
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly);
		})
		.Select(f => (f, f.GetValue(null))).ToList();

	/// <summary>
	/// Static state starts anew, as it does when the app is launched.
	/// </summary>
	public game(int seed = 1)
	{
		foreach (var s in statics)
			s.field.SetValue(null, s.value is ICollection && !(s.value is Array) ? Activator.CreateInstance(s.value.GetType()) : s.value);
		session = new Session(output, seed);
		session.show();
		screen = output.ToString();
	}

	/// <summary>
	/// Runs the commands and returns all that they printed; screen keeps the last screen.
	/// </summary>
	public string run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			session.command(command);
		string printed = output.ToString().Substring(from);
		screen = printed.Substring(printed.LastIndexOf("-- scene"));
		return printed;
	}

	/// <summary>
	/// Taps the middle of the first button or GUITexture of that name on the last screen.
	/// </summary>
	public string tap(string name)
	{
		Match m = Regex.Match(screen, "^(button|guitexture) " + name + @"(:\w+)?( \(\w+\))? \[(\S+),(\S+) (\S+)x(\S+)\]", RegexOptions.Multiline);
		if (!m.Success)
			throw new Exception(name + " is not on the screen:\n" + screen);
		float[] n = Enumerable.Range(4, 4).Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
		return run(FormattableString.Invariant($"click {n[0] + n[2] / 2} {n[1] + n[3] / 2}"));
	}

	public string taps(params string[] names)
	{
		return string.Concat(names.Select(tap));
	}

	/// <summary>
	/// Waits for a biker to come within a degree of the crosshair, then fires.
	/// </summary>
	public string shoot_biker()
	{
		for (int i = 0; i < 3000; i++)
		{
			if (Regex.IsMatch(run("wait 0.02"), @": -?0\.\d right"))
				return tap("gun");
		}
		throw new Exception("no biker crossed the crosshair");
	}

	public static int count(string text, string part)
	{
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}
}
