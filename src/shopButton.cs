/*
 * Drives one shop item button, identified by a 1-based index into gameManager.hasShopItem. Start,
 * OnEnable and Cancel refresh the button from that owned flag. OnClick asks MrN whether the item
 * can be bought and places an order, going through a PaySelect chooser when DJPay's channel is
 * "7". Buy applies the item's effect, records it as owned and closes the shop window.
 */
using UnityEngine;
using UnityEngine.UI;

//お店アイテムボタンのスクリプト
public class shopButton : MonoBehaviour {

	//以下の番号と対応するアイテムが画像に表示されているので入れ替えたりするときは注意
	public enum ITEM {
		DARUMA=0,
		NEKO,
		KAMI
	}
	//アイテム毎の効果倍率
	public static int   XpRate					= 2;
	public static float recoverLifeSpeed 		= 2.0f;
	public static float feverSpeedRate 			= 2.0f;

	public	Button	button;	//状態変更できるボタンコンポーネント
	public	Text	text;	//購入済みであることを表示するためのテキスト
	public	Text	costText;	//購入済みであることを表示するためのテキスト
	public	int		index;	//リスト参照番号
	public PaySelect payselect;

	//**表記ゆれが怖いので変数を追加**//
	string alreadyBuy = "STR_SHOP_ALREADY_BUY";
	/// <summary>
	/// These defaults are overwritten by OnClick before PayForSelect can read them through the
	/// chooser.
	/// </summary>
	string _goodsid = "goods01";
	string _Price = "6.00";
	string _goodName = "不倒翁";
	string _goodDec = "体力回复速度增加２倍";
	//********************************//

	void Start () {
		button.interactable = true;
		//購入済みケースは初期化情報を考慮して取得
		if (index >= 1) {
			// Index 1 maps to hasShopItem[0]. Index 0 skips the owned check and leaves both texts
			// unchanged.
			if (gameManager.hasShopItem [index - 1]) {
				button.interactable = false;
				text.text = scriptManager.localizeManagerScript.GetString(alreadyBuy);	//取得済みと書き換える
				costText.text = string.Empty;	//値段消す
			} else {
				costText.text = "6.00元";
			}
 		}
	}
	
	void Update () {
	
	}

	public void OnClick() {
		//買っていたら買えないはず
		if (gameManager.hasShopItem [index - 1]){
			return;
		}
		string goodsid = "goods01";
		string Price = "6.00";
		string goodName = "不倒翁";
		string goodDec = "体力回复速度增加２倍";
		// Price stays "6.00" for every index. An index outside 1 to 4 keeps the index-1 defaults.
		if(index == 1)
		{
			goodsid = "goods01";
			goodName = "不倒翁";
			goodDec = "体力回复速度增加２倍";
		}
		else if(index == 2)
		{
			goodsid = "goods02";
			goodName = "招财猫";
			goodDec = "制作料理时的经验增加２倍";
		}
		else if (index == 3)
		{
			goodsid = "goods03";
			goodName = "七福神";
			goodDec = "大量发生模式的速度增加２倍";
		}
		else if (index == 4)
		{
			goodsid = "goods04";
			goodName = "付费去广告";
			goodDec = "去除电视视频以外的所有广告";
		}
		string reason = string.Empty;
		// Channel "7" stores the item in fields and opens the chooser, whose callback PayForSelect
		// orders with the chosen type. Other channels order at once with type -1.
		if (DJPay.Instance.ChannelID.Equals("7"))
		{
			if (MrN.Instance.GetCanPay(goodsid, out reason))
			{
				_goodsid = goodsid;
				_Price = Price;
				_goodName = goodName;
				_goodDec = goodDec;
				payselect.Show(PayForSelect);
			}
			else
			{
				scriptManager.gameManagerScript.AddTip(reason);
			}
		}
		else
		{
			if (MrN.Instance.GetCanPay(goodsid, out reason))
			{
				scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
				MrN.Instance.MakeOrder(goodsid, Price, goodName, goodDec, -1);
			}
			else
			{
				scriptManager.gameManagerScript.AddTip(reason);
			}
		}
	}

	public void PayForSelect(int type)
	{
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		MrN.Instance.MakeOrder(_goodsid, _Price, _goodName, _goodDec, type);
	}

	//アイテムを購入するときを呼び出す関数
	public void Buy() {
		switch (index) {
		// Cases add 1 to ITEM because index is 1-based, so index 2 is NEKO and sets XpRate to 2.
		// Index 4 matches no case but is still recorded as owned below.
		case (int)ITEM.DARUMA + 1:
			gameManager.recoverLifeSpeed = recoverLifeSpeed;
			break;
		case (int)ITEM.NEKO + 1:
			gameManager.XpRate = XpRate;
			break;
		case (int)ITEM.KAMI + 1:
			gameManager.feverSpeedRate = feverSpeedRate;
			break;
		}
		//partyPointにかけられている倍率を求めなおして表示する
		scriptManager.cookPointManagerScript.setText ();

		button.interactable = false;
		text.text = scriptManager.localizeManagerScript.GetString(alreadyBuy);	//取得済みと書き換える

		bool isNowPurchase = true;
		scriptManager.gameManagerScript.AddShopItem (index - 1, isNowPurchase);

		//ショップ画面を閉じたり開いたりテキストを変えたりする
		if (GameObject.Find ("shopWindow")) {
			GameObject.Find ("shopWindow").SetActive (false);
		}
	}

	public void Cancel() {
		button.interactable = true;
		//購入済みケースは初期化情報を考慮して取得
		if (index >= 1) {
			if (gameManager.hasShopItem [index - 1]) {
				button.interactable = false;
				text.text = scriptManager.localizeManagerScript.GetString(alreadyBuy);	//取得済みと書き換える
				costText.text = string.Empty;	//値段消す
			} else {
				costText.text = "6.00元";
			}
		}	
	}

	/// <summary>
	/// unity5.3では子のenableだけでは呼ばれないのでこれを記述する
	/// </summary>
	void OnEnable() {
		// Runs on each enable, so the owned state is reapplied whenever the shop reopens after a
		// purchase.
		button.interactable = true;
		//購入済みケースは初期化情報を考慮して取得
		if (index >= 1) {
			if (gameManager.hasShopItem [index - 1]) {
				button.interactable = false;
				text.text = scriptManager.localizeManagerScript.GetString(alreadyBuy);	//取得済みと書き換える
				costText.text = string.Empty;	//値段消す
			} else {
				costText.text = "6.00元";
			}
		}	
	}
}
