/*
 * Checks and requests Android's external storage write permission for the screenshot-sharing
 * feature. Awake localizes the dialog strings, using their default values as keys.
 * showWritePersissionError explains the need and, on OK, calls requestPermission. When the
 * permission is granted, that call opens the share window on the camera object; when it is denied,
 * it shows an error dialog.
 */
using UnityEngine;

public class permissionChecker : MonoBehaviour {
	public string writePermissionInfo = "ゲーム画面を撮影してSNS等で共有するために権限の設定が必要です。機能を利用するために権限の設定を許可してください。";
	public string writePermissionReq = "思い出の食堂にSDカードへのアクセスを許可しますか？";
	public string writePermissionError = "ゲーム画面を撮影してSNS等で共有するために権限の設定が必要です。権限が許可されなかったため機能を利用できません。";

	public string ok = "Ok";
	public string allow = "許可する";
	public string notAllow = "許可しない";


	/// <summary>
	/// GetString takes each field's current value as its key, so the localization tables must be
	/// filled by then.
	/// </summary>
	void Awake()
	{
		writePermissionInfo = scriptManager.localizeManagerScript.GetString (writePermissionInfo);
		writePermissionReq = scriptManager.localizeManagerScript.GetString (writePermissionReq);
		writePermissionError = scriptManager.localizeManagerScript.GetString (writePermissionError);
		ok = scriptManager.localizeManagerScript.GetString (ok);
		allow = scriptManager.localizeManagerScript.GetString (allow);
		notAllow = scriptManager.localizeManagerScript.GetString (notAllow);
	}


	/// <summary>
	/// 使用権限が許可されているか確認し、ステータスを取得
	/// </summary>
	/// <returns><c>true</c>, if permission was gotten, <c>false</c> otherwise.</returns>
	/// <param name="permission">Permission.</param>

	public bool getPermission (string permission) {

		Debug.Log ("CheckPermission...");
		// Each using block releases its Java reference when it is left, including on the early
		// return.
		using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaClass obj = new AndroidJavaClass("android.support.v4.content.ContextCompat"))
				{
					Debug.Log ("CheckPermission...1");
					// Android returns 0 (PERMISSION_GRANTED) for a granted permission. Any other
					// value falls through to false.
					int isGranted = obj.CallStatic<int>("checkSelfPermission", activity, permission);
					if (isGranted == 0){
						Debug.Log ("CheckPermission...true");
						return true;
					}
				}
			}
		}
		Debug.Log ("CheckPermission...false");
		return false;
	}

	/// <summary>
	/// パーミッションが許可されていなかったときのエラー表示
	/// </summary>
	public void showWritePersissionError() {

		//エラー文章表示
		NativeDialogs.Instance.ShowMessageBox(string.Empty, writePermissionInfo, new string[] {ok}, false, (button) => {
			// The pressed label is compared against the localized ok string set in Awake.
			if (button == ok) {
				requestPermission();
				Debug.Log("Pressed button is "+button);
			}
		});
	}
	/// <summary>
	/// write_external_storageのパーミッションを取得
	/// </summary>
	public void requestPermission() {
		Debug.Log("WRITE_EXTERNAL_STORAGE start!!");
		UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE, () => {

			Debug.Log("WRITE_EXTERNAL_STORAGE is permitted NOW!!");
			// This needs an active object named camera with a ShowShareWindow handler.
			GameObject.Find("camera").SendMessage("ShowShareWindow");

		}, () => {

			Debug.Log("WRITE_EXTERNAL_STORAGE id NOT permitted...");
			NativeDialogs.Instance.ShowMessageBox(string.Empty, writePermissionError, new string[] {ok}, false, (buttonMsg1) => {});
			
		});
		Debug.Log("WRITE_EXTERNAL_STORAGE finish!!");
	}
}
