using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh scene through the start's own builder, with PlayerPrefs cleared.</summary>
public abstract class SceneTest
{
	protected static readonly PayServer server = new PayServer();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		AndroidJavaClass.granted.Clear();
		MrN.isNeedYSZC = MrN.isNeedADMove = true;
		MrN.isNeedKFQQ = MrN.isNeedSDKQuit = MrN.IsLogin = false;
		gameManager.windowOpen = 0;
		Restart();
	}

	/// <summary>Starts the scene again; PlayerPrefs and the scripts' statics stay, as across a restart of the start.</summary>
	protected static void Restart()
	{
		Host.Clear();
		Scene.Build(server.Url);
	}

	protected static void Send(string line) { Program.Send(line); }

	protected static bool Logged(string line) { return Host.log.Contains(line); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>The order the SDK was last asked to pay, as DJPay handed it over.</summary>
	protected static MrNOlder LastOrder()
	{
		string call = Host.log.Last(l => l.StartsWith("android: GuoneiPay("));
		return JsonUtility.FromJson<MrNOlder>(call.Substring("android: GuoneiPay(".Length).TrimEnd(')'));
	}
}
