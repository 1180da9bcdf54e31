/*
 * Holds game-wide values and settings saved in PlayerPrefs. Static fields carry shop item
 * ownership and the rates those items give, and Awake rebuilds them from the keys "hasShopItem0"
 * to "hasShopItem3". The instance reads and writes the sound and push settings as "True" or
 * "False" strings, records purchases, writes tips into tipText and returns its configured URLs.
 */
using UnityEngine;
using UnityEngine.UI;

//ゲーム上の値を取得するための機能群
public class gameManager : MonoBehaviour {
	public static bool setReward;
	//お店アイテムの効果倍率 (買っていなければ1)
	public static float recoverLifeSpeed = 1.0f;
	public static int XpRate = 1;
	public static float feverSpeedRate = 1.0f;
	public static bool[] hasShopItem = new bool[4];
	public static int windowOpen;	//開いているウィンドウの数 0で無し

	public Text tipText;
	public string tosUrl;
	public string sctUrl;
	public string privacyPolicyUrl;

	void Awake () {
		//購入済みアイテムを復元する
		for (int i = 0; i < hasShopItem.Length; i++) {
			// Only the exact string "True" counts; a missing key reads as empty and so as not
			// owned.
			hasShopItem [i] = PlayerPrefs.GetString ("hasShopItem" + i).Equals ("True");
		}
		// Items 0 to 2 set the rates and item 3 sets none here. If item 1 is owned, XpRate becomes
		// shopButton.XpRate; otherwise it is 1.
		recoverLifeSpeed = hasShopItem [0] ? shopButton.recoverLifeSpeed : 1.0f;
		XpRate = hasShopItem [1] ? shopButton.XpRate : 1;
		feverSpeedRate = hasShopItem [2] ? shopButton.feverSpeedRate : 1.0f;
	}

	public bool GetIsBgm () {
		return GetSetting ("isBgm");
	}

	public void SetIsBgm (bool isOn) {
		PlayerPrefs.SetString ("isBgm", isOn.ToString ());
	}

	public bool GetIsSe () {
		return GetSetting ("isSe");
	}

	public void SetIsSe (bool isOn) {
		PlayerPrefs.SetString ("isSe", isOn.ToString ());
	}

	public bool GetIsPush () {
		return GetSetting ("isPush");
	}

	public void SetIsPush (bool isOn) {
		PlayerPrefs.SetString ("isPush", isOn.ToString ());
	}

	//保存が無ければオン
	bool GetSetting (string key) {
		// Only the exact string "False" turns a setting off; any other saved value also reads as
		// on.
		return !PlayerPrefs.GetString (key).Equals ("False");
	}

	public void AddShopItem (int index, bool isNowPurchase) {
		hasShopItem [index] = true;
		// With isNowPurchase false the item is owned for this run only and nothing is saved.
		if (isNowPurchase) {
			PlayerPrefs.SetString ("hasShopItem" + index, "True");
		}
	}

	public void AddItemByDuiHuanMa (int index) {
		AddShopItem (index, true);
		AddTip ("兑换成功。");
	}

	public void AddTip (string text) {
		// Needs tipText wired; Scene sets it before the interface loads.
		tipText.text = text;
	}

	public string GetTosUrl () {
		return tosUrl;
	}

	public string GetSctUrl () {
		return sctUrl;
	}

	public string GetPrivacyPolicyUrl () {
		return privacyPolicyUrl;
	}
}
