/*
 * Talks to the payment server by form POSTs and keeps a player's unfinished orders as JSON in
 * PlayerPrefs under PlayerID + "OldOlder". _PayForOther orders goods, stores the returned order
 * and hands the raw reply to MrN.GuoneiPay. _PayQueryForOther and HuaWeiQuery check an order
 * later, and QueryResult drops a paid order or counts a failed check, reporting to
 * MrN.UpdatePayStatus. Reload re-checks every stored order, and the static helpers edit one stored
 * order under a given key. The requests run as coroutines started on this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//国内支付: 支付服务器との通信と未完成订单の保存
public class DJPay : MonoBehaviour {
	public static DJPay Instance;

	public string PlayerID = string.Empty;
	public string ChannelID = string.Empty;
	public string PayWay = string.Empty;
	/// <summary>
	/// Must end in "/", since paths such as "order" are appended with no separator.
	/// </summary>
	public string ServerUrl = string.Empty;	//支付服务器

	//PlayerID + "OldOlder" に保存する订单
	[Serializable]
	public class MrNOlderList {
		public List<MrNOlder> Olders = new List<MrNOlder> ();

		public MrNOlder Find (string OlderID) {
			// Returns the first order with that id, or null when there is none.
			return Olders.Find (older => older.OlderID.Equals (OlderID));
		}
	}

	void Awake () {
		Instance = this;
	}

	//下单 Type が -1 なら PayWay で支付
	public IEnumerator _PayForOther (string GoodsID, string GoodsPrice, string GoodsName, string GoodDesc, int Type) {
		WWWForm form = new WWWForm ();
		form.AddField ("PlayerID", PlayerID);
		form.AddField ("ChannelID", ChannelID);
		// Type -1 sends the PayWay field; any other Type is sent as its number, so 2 sends "2".
		form.AddField ("PayWay", Type == -1 ? PayWay : Type.ToString ());
		form.AddField ("GoodsID", GoodsID);
		form.AddField ("GoodsPrice", GoodsPrice);
		form.AddField ("GoodsName", GoodsName);
		form.AddField ("GoodDesc", GoodDesc);
		WWW www = new WWW (ServerUrl + "order", form);
		yield return www;

		// On a network or HTTP error nothing is stored, the goods get status -4 and the player
		// sees a tip.
		if (!string.IsNullOrEmpty (www.error)) {
			MrN.Instance.UpdatePayStatus (GoodsID, -4);
			scriptManager.gameManagerScript.AddTip ("下单失败，请稍后尝试。");
			yield break;
		}
		// Load, add, save. The reply is parsed into MrNOlder by JsonUtility, and the same raw text
		// then goes to MrN.
		MrNOlderList olders = Load (PlayerID + "OldOlder");
		olders.Olders.Add (JsonUtility.FromJson<MrNOlder> (www.text));
		Save (PlayerID + "OldOlder", olders);
		MrN.GuoneiPay (www.text);
	}

	//订单查询
	public IEnumerator _PayQueryForOther (string OlderID) {
		WWWForm form = new WWWForm ();
		form.AddField ("OlderID", OlderID);
		WWW www = new WWW (ServerUrl + "query", form);
		yield return www;

		QueryResult (OlderID, www);
	}

	//华为订单は SDK が渡した URL で验证する
	public IEnumerator HuaWeiQuery (string inAppPurchaseData, string inAppPurchaseDataSignature, string productId, string out_trade_no, string _Url) {
		WWWForm form = new WWWForm ();
		form.AddField ("inAppPurchaseData", inAppPurchaseData);
		form.AddField ("inAppPurchaseDataSignature", inAppPurchaseDataSignature);
		form.AddField ("productId", productId);
		form.AddField ("out_trade_no", out_trade_no);
		// Goes to the URL the caller gives, not to ServerUrl.
		WWW www = new WWW (_Url, form);
		yield return www;

		QueryResult (out_trade_no, www);
	}

	//支付済みなら購入して订单を消す。未支付なら订单を残し、もう一度買えるようにする
	void QueryResult (string OlderID, WWW www) {
		string key = PlayerID + "OldOlder";
		MrNOlderList olders = Load (key);
		MrNOlder older = olders.Find (OlderID);
		// An order that is no longer stored, for example one already cleared, ends the check with
		// no status update.
		if (older == null) {
			return;
		}
		// Paid only with no error and a body of exactly "1"; "0" or an error counts as unpaid.
		bool isPaid = string.IsNullOrEmpty (www.error) && www.text.Equals ("1");
		if (isPaid) {
			olders.Olders.Remove (older);
		} else {
			older.ConfirmTimes++;
		}
		Save (key, olders);
		// Status 1 when paid, -4 otherwise.
		MrN.Instance.UpdatePayStatus (older.GoodsID, isPaid ? 1 : -4);
	}

	//登录後、このプレイヤーの未完成订单をすべて查询し直す
	public void Reload () {
		// Each coroutine loads the list again when its reply arrives and saves within that same
		// step, so one order's removal is not undone by another's stale copy.
		foreach (MrNOlder older in Load (PlayerID + "OldOlder").Olders) {
			MrNHuaWeiOrder huawei = older.HuaWeiOrder;
			// Orders carrying a Huawei receipt with a URL are checked there; all others go to the
			// server's query.
			if (huawei != null && !string.IsNullOrEmpty (huawei._Url)) {
				StartCoroutine (HuaWeiQuery (huawei.inAppPurchaseData, huawei.inAppPurchaseDataSignature, huawei.productId, huawei.out_trade_no, huawei._Url));
			} else {
				StartCoroutine (_PayQueryForOther (older.OlderID));
			}
		}
	}

	//兑换码 成功ならGoodsID("1"～"4")、失敗なら理由を返す
	public IEnumerator _DuiHuanMa (string code, Action<string> onGoods, Action<string> onFail) {
		WWWForm form = new WWWForm ();
		form.AddField ("PlayerID", PlayerID);
		form.AddField ("Code", code);
		WWW www = new WWW (ServerUrl + "duihuanma", form);
		yield return www;

		if (string.IsNullOrEmpty (www.error)) {
			onGoods (www.text);
		} else {
			// The server's body is preferred over the error text, so a 400 from PayServer passes
			// "兑换码无效。" to onFail.
			onFail (string.IsNullOrEmpty (www.text) ? www.error : www.text);
		}
	}

	/// <summary>
	/// Does nothing when the order is absent. A null HuaWeiOrder keeps the one already stored.
	/// </summary>
	public static void UpdataSomeOne (string key, string OlderID, int ConfirmStatus, MrNHuaWeiOrder HuaWeiOrder = null) {
		MrNOlderList olders = Load (key);
		MrNOlder older = olders.Find (OlderID);
		if (older == null) {
			return;
		}
		older.ConfirmStatus = ConfirmStatus;
		if (HuaWeiOrder != null) {
			older.HuaWeiOrder = HuaWeiOrder;
		}
		Save (key, olders);
	}

	public static string GetGoodsID (string key, string OlderID) {
		MrNOlder older = Load (key).Find (OlderID);
		return older == null ? string.Empty : older.GoodsID;
	}

	public static void ClearSomeOne (string key, string OlderID) {
		MrNOlderList olders = Load (key);
		// Removes every order with that id, duplicates included, and saves even when none matched.
		olders.Olders.RemoveAll (older => older.OlderID.Equals (OlderID));
		Save (key, olders);
	}

	static MrNOlderList Load (string key) {
		// With no saved key the list starts empty, so a player's first order begins a new list.
		if (!PlayerPrefs.HasKey (key)) {
			return new MrNOlderList ();
		}
		return JsonUtility.FromJson<MrNOlderList> (PlayerPrefs.GetString (key));
	}

	static void Save (string key, MrNOlderList olders) {
		// Overwrites the whole stored list.
		PlayerPrefs.SetString (key, JsonUtility.ToJson (olders));
	}
}
