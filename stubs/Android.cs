// Stand-in for Unity's Android bridge. "com.unity3d.player.UnityPlayer".currentActivity stands in
// for the Android activity and its channel SDK (login, pay, ads, privacy and exit dialogs, log): a
// call is printed and kept in Host.log, and nothing answers by itself; the answers come back as
// messages typed at the start. ContextCompat.checkSelfPermission reads the stand-in device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Host.Print("android: " + methodName + "(" + string.Join(", ", args) + ")"); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>The permissions that the stand-in device has granted.</summary>
		public static readonly HashSet<string> granted = new HashSet<string>();

		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (className == "android.support.v4.content.ContextCompat" && methodName == "checkSelfPermission")
				return (T)(object)(granted.Contains((string)args[1]) ? 0 : -1);
			throw new NotSupportedException(className + "." + methodName);
		}
	}
}
