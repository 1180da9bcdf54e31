// The start: does the host's part. It starts the payment server stand-in, builds the scene, runs
// frames, and reads lines "OBJECT METHOD [ARG]" from standard input, each sent as SendMessage (a tap,
// or a callback from the SDK or the device). "look" prints the screen; end of input quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		using (PayServer server = new PayServer())
		{
			Console.WriteLine("payment server stand-in at " + server.Url);
			Scene.Build(server.Url);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "look")
					Console.Write(Host.Render());
				else if (line.Trim().Length > 0)
					Send(line);
			}
		}
	}

	/// <summary>Sends one line as SendMessage ("\n" in ARG is a new line), then runs frames until no coroutine waits.</summary>
	public static void Send(string line)
	{
		string[] words = line.Trim().Split(' ', 3);
		GameObject target = GameObject.Find(words[0]);
		if (words.Length < 2 || target == null)
			Console.WriteLine("no active object and method in: " + line);
		else if (words.Length == 3)
			target.SendMessage(words[1], words[2].Replace("\\n", "\n"));
		else
			target.SendMessage(words[1]);
		Host.RunUntilIdle();
	}
}
