// The start: loads the scene and runs the engine's frame loop at 60 frames a second until Application.Quit.
// Standard input stands for the player's taps:
//   <path> <Method> [argument]   calls that handler on the object at path, as a tap on a button wired to it
//   <path> = <text>              types the text into the InputField at path
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		int relayPort = 8081;
		int i = Array.IndexOf(args, "--relay");
		if (i >= 0 && i + 1 < args.Length) relayPort = int.Parse(args[i + 1]);

		ConcurrentQueue<string> taps = new ConcurrentQueue<string>();
		Thread input = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) taps.Enqueue(line);
		});
		input.IsBackground = true;
		input.Start();

		Scene.Load(relayPort);
		Stopwatch clock = Stopwatch.StartNew();
		string screen = null;
		for (long frame = 1; !Host.quitRequested; frame++)
		{
			string tap;
			while (taps.TryDequeue(out tap)) _tap(tap.Trim());
			Host.Frame();
			// The screen the player sees now, printed on each change.
			CanvasGroup current = UIGeneral.GetInstance().GetCurrentCG();
			if (current != null && current.name != screen)
				Console.WriteLine("[" + (screen = current.name) + "]");
			int wait = (int)(frame * 1000 / 60 - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
	}

	static void _tap(string line)
	{
		if (line.Length == 0) return;
		string[] parts = line.Split(new[] { ' ' }, 3);
		GameObject go = GameObject.Find(parts[0]);
		if (go == null)
		{
			Console.WriteLine("? no active object " + parts[0]);
			return;
		}
		if (parts.Length > 1 && parts[1] == "=")
		{
			InputField field = go.GetComponent<InputField>();
			if (field != null) field.text = parts.Length > 2 ? parts[2] : "";
			else Console.WriteLine("? no InputField at " + parts[0]);
			return;
		}
		if (parts.Length < 2) return;
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public);
			if (m == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			for (int p = 0; p < ps.Length; p++)
				values[p] = p == 0 && parts.Length > 2 ? Convert.ChangeType(parts[2], ps[0].ParameterType) : ps[p].DefaultValue;
			m.Invoke(b, values);
			return;
		}
		Console.WriteLine("? no handler " + parts[1] + " at " + parts[0]);
	}
}
