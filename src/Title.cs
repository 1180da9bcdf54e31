/*
 * Holds the title screen's version label and login button and reaches them from static methods
 * through the instance stored in Awake. Start asks MrN for the privacy dialog when needed and
 * "YSZC" is not saved as "Yes".
 */
using UnityEngine;
using UnityEngine.UI;

public class Title : MonoBehaviour {
	public static bool isShowAD;
	//隐私政策 (YSZC) を表示するか
	public static bool isPrivacyPolicy { get { return MrN.isNeedYSZC; } }

	private static Title instance;

	public Text versionText;
	public GameObject loginButton;	//タップで MrN.GuoneiLogin

	void Awake () {
		instance = this;
	}

	void Start () {
		//同意していなければ隐私政策框を出す
		if (isPrivacyPolicy && !PlayerPrefs.GetString ("YSZC").Equals ("Yes")) {
			MrN.OnShowYSZC ();
		}
	}

	public static void SetVersion (string version) {
		instance.versionText.text = version;
	}

	public static void ShowLogin () {
		instance.loginButton.SetActive (true);
	}
}
