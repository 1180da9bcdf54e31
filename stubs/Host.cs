// The host's side of the engine stand-in: the scene's objects, the frame loop with coroutines,
// clearing the scene, a log of what the stand-ins print, and a text "renderer" of the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		/// <summary>Every line printed since the scene was cleared.</summary>
		public static readonly List<string> log = new List<string>();

		public static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Destroys every object of the scene and stops every coroutine.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			log.Clear();
		}

		/// <summary>One frame: Start for new behaviours, Update for all, then the coroutines that no longer wait.</summary>
		public static void Frame()
		{
			List<MonoBehaviour> behaviours = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours)
				Call(b, "Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in routines.ToList())
			{
				routines.Remove(routine);
				if (routine.Key.gameObject.activeInHierarchy)
					Step(routine.Key, routine.Value);
			}
		}

		/// <summary>Runs frames until no coroutine waits (at most ten seconds).</summary>
		public static void RunUntilIdle()
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			Frame();
			while (routines.Count > 0 && DateTime.Now < end)
			{
				Thread.Sleep(5);
				Frame();
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.Current is CustomYieldInstruction wait && wait.keepWaiting)
			{
				routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
				return;
			}
			try
			{
				if (routine.MoveNext())
					routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}

		internal static void Call(MonoBehaviour b, string message)
		{
			MethodInfo method = b.GetType().GetMethod(message, AnyMethod, null, Type.EmptyTypes, null);
			if (method != null)
				Invoke(b, method);
		}

		// As in Unity, an exception in a script is logged and the game goes on.
		internal static void Invoke(MonoBehaviour b, MethodInfo method, params object[] args)
		{
			try
			{
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		/// <summary>The active objects, one a line, with their text, sprite, button and input state.</summary>
		public static string Render()
		{
			StringBuilder screen = new StringBuilder();
			foreach (GameObject g in objects.Where(g => g.transform.parent == null))
				Render(g.transform, 0, screen);
			return screen.ToString();
		}

		static void Render(Transform t, int depth, StringBuilder screen)
		{
			if (!t.gameObject.activeSelf)
				return;
			string line = new string(' ', depth * 2) + t.gameObject.name;
			foreach (Component c in t.gameObject.components)
			{
				if (c is UI.Text text)
					line += " \"" + text.text.Replace("\n", "\\n") + "\"";
				if (c is UI.Image image)
					line += " [" + (image.sprite == null ? "blank" : image.sprite.name) + "]";
				if (c is UI.Graphic graphic && graphic.color.a < 1.0f)
					line += " alpha " + graphic.color.a;
				if (c is UI.Button button)
					line += button.interactable ? " (button)" : " (button, disabled)";
				if (c is UI.InputField input)
					line += " <" + input.text + ">";
				if (c is RectTransform r && r.sizeDelta.x != 0)
					line += " size " + r.sizeDelta.x + "x" + r.sizeDelta.y + " at " + r.position.x;
			}
			screen.AppendLine(line);
			foreach (Transform child in t.children)
				Render(child, depth + 1, screen);
		}
	}
}
