// Stand-ins for the outside SDKs that the scripts call: AppsFlyer (attribution), TalkingDataGA
// (analytics), UniAndroidPermission (the system permission prompt) and NativeDialogs (the system
// message box). They print what they are given; the user's answers arrive as messages typed at the
// start: "UniAndroidPermission Allow" or "Deny", "NativeDialogs Press LABEL".
using UnityEngine;

public static class AppsFlyer
{
	public static void init(string devKey) { Host.Print("appsflyer: init " + devKey); }

	public static void setAppID(string appID) { Host.Print("appsflyer: app ID " + appID); }

	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
	{
		Host.Print("appsflyer: conversion data to " + callbackObject + " " + callbackMethod + " / " + callbackFailedMethod);
	}
}

public static class TalkingDataGA
{
	public static void JumpToPrivacyPolicy() { Host.Print("talkingdata: privacy policy opened"); }
}

public static class AndroidPermission
{
	public const string WRITE_EXTERNAL_STORAGE = "android.permission.WRITE_EXTERNAL_STORAGE";
}

public class UniAndroidPermission : MonoBehaviour
{
	static string permission;
	static System.Action onAllow, onDeny;

	public static void RequestPremission(string permission, System.Action onAllow, System.Action onDeny)
	{
		UniAndroidPermission.permission = permission;
		UniAndroidPermission.onAllow = onAllow;
		UniAndroidPermission.onDeny = onDeny;
		if (FindObjectOfType<UniAndroidPermission>() == null)
			new GameObject("UniAndroidPermission").AddComponent<UniAndroidPermission>();
		Host.Print("permission: asks for " + permission);
	}

	// Allow grants the permission on the stand-in device.
	public void Allow()
	{
		AndroidJavaClass.granted.Add(permission);
		if (onAllow != null)
			onAllow();
	}

	public void Deny()
	{
		if (onDeny != null)
			onDeny();
	}
}

public class NativeDialogs : MonoBehaviour
{
	static NativeDialogs instance;
	System.Action<string> onButton;

	public static NativeDialogs Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("NativeDialogs").AddComponent<NativeDialogs>();
			return instance;
		}
	}

	public void ShowMessageBox(string title, string message, string[] buttons, bool cancelable, System.Action<string> onButton)
	{
		this.onButton = onButton;
		Host.Print("dialog: " + title + " " + message + " [" + string.Join("] [", buttons) + "]");
	}

	public void Press(string button)
	{
		if (onButton != null)
			onButton(button);
	}
}
