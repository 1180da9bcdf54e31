/*
 * Checks how shop buttons show a price or ownership, and how free and paid purchases grant an item
 * and its multiplier. It also checks how orders are placed, saved, confirmed or dropped. A paid
 * purchase goes through SceneTest's PayServer, which counts an order as paid only after MarkPaid,
 * and each test reads the order back from the last GuoneiPay log line. In these tests goods01 is
 * hasShopItem[0], goods02 is [1] and goods04 is [3].
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	static string SavedOrders() { return PlayerPrefs.GetString(DJPay.Instance.PlayerID + "OldOlder"); }

	[Fact]
	public void ShopWindowFollowsTheAdMoveSetting()
	{
		Assert.Equal("shop_bg_admove", Find<Image>("shopWindow").sprite.name);
		Assert.NotNull(Find("ShopADMove"));
		Assert.NotNull(Find("ShopQFS"));
		Send("MrN NotUseADMove");
		Restart();
		Assert.Equal("shop_bg", Find<Image>("shopWindow").sprite.name);
		Assert.Null(Find("ShopADMove"));
		Assert.Null(Find("ShopQFS"));
	}

	[Fact]
	public void ShopButtonsShowPriceOrOwnedItemRestoredAtStart()
	{
		Assert.Equal("6.00元", Find<shopButton>("shopButton2").costText.text);
		// Setting the flag before Restart shows that ownership is read back at start. The button
		// turns off, and XpRate becomes 2 while recoverLifeSpeed, which belongs to goods01, stays
		// 1.
		PlayerPrefs.SetString("hasShopItem1", "True");
		Restart();
		shopButton owned = Find<shopButton>("shopButton2");
		Assert.False(owned.button.interactable);
		Assert.Equal("已购买", owned.text.text);
		Assert.Equal(string.Empty, owned.costText.text);
		Assert.Equal(2, gameManager.XpRate);
		Assert.Equal(1.0f, gameManager.recoverLifeSpeed);
		Assert.True(Find<shopButton>("shopButton1").button.interactable);
	}

	[Fact]
	public void ShopButtonBuySetsItsMultiplierAndClosesTheShop()
	{
		Send("shopButton2 Buy");
		Assert.Equal(2, gameManager.XpRate);
		Assert.Equal("x2", Find<Text>("cookPoint").text);
		Assert.Null(Find("shopWindow"));
		Assert.Equal("True", PlayerPrefs.GetString("hasShopItem1"));
	}

	[Fact]
	public void PaidPurchaseBuysTheItem()
	{
		Send("shopButton1 OnClick");
		MrNOlder order = LastOrder();
		Assert.Equal("goods01", order.GoodsID);
		Assert.Contains(order.OlderID, SavedOrders());
		// A second click while the first order is still open is refused with a tip, so the same
		// goods can't be ordered twice.
		Send("shopButton1 OnClick");
		Assert.Equal("购买中请稍后尝试。", Find<Text>("tip").text);
		// The success callback grants the item only once the server reports the order paid; the
		// next test sends it without MarkPaid.
		server.MarkPaid(order.OlderID);
		Send("MrN GuoneiPaySucCallBack " + order.OlderID);
		Assert.Equal(2.0f, gameManager.recoverLifeSpeed);
		Assert.True(gameManager.hasShopItem[0]);
		Assert.Equal("True", PlayerPrefs.GetString("hasShopItem0"));
		Assert.Null(Find("shopWindow"));
		Assert.DoesNotContain(order.OlderID, SavedOrders());
		Assert.False(MrN.Instance.GetCanPay("goods01", out string reason));
		Assert.Equal("该商品已经购买。", reason);
	}

	[Fact]
	public void UnpaidOrderGrantsNothingAndStaysForReload()
	{
		Send("shopButton1 OnClick");
		MrNOlder order = LastOrder();
		Send("MrN GuoneiPaySucCallBack " + order.OlderID);
		Assert.False(gameManager.hasShopItem[0]);
		Assert.Equal(1.0f, gameManager.recoverLifeSpeed);
		Assert.NotNull(Find("shopWindow"));
		// Without MarkPaid nothing is granted. The order stays saved with one confirmation
		// counted, so it can be checked again later.
		Assert.Contains("\"ConfirmTimes\":1", SavedOrders());
		Assert.True(MrN.Instance.GetCanPay("goods01", out string reason));
	}

	[Fact]
	public void FailedPaymentMakesTheGoodsPayableAgain()
	{
		Send("shopButton3 OnClick");
		MrNOlder order = LastOrder();
		Send("MrN GuoneiPayfailCallBack " + order.OlderID);
		Assert.True(MrN.Instance.GetCanPay("goods03", out string reason));
		Assert.DoesNotContain(order.OlderID, SavedOrders());
	}

	[Fact]
	public void OrderErrorMakesTheGoodsPayableAgainWithATip()
	{
		// Port 1 on the loopback address has nothing listening, so placing the order fails and the
		// goods must not stay locked.
		DJPay.Instance.ServerUrl = "http://127.0.0.1:1/";
		Send("shopButton1 OnClick");
		Assert.Equal("下单失败，请稍后尝试。", Find<Text>("tip").text);
		Assert.True(MrN.Instance.GetCanPay("goods01", out string reason));
	}

	[Fact]
	public void ChannelSevenAsksForThePayWay()
	{
		// In channel 7 the click opens the pay-way picker. The chosen way, 3, goes into the
		// order's PayWay field, and Cancel closes the picker.
		Send("MrN SetChannelID 7");
		Send("shopButton2 OnClick");
		Assert.NotNull(Find("PaySelectRoot"));
		Send("PaySelect PaySelectResult 3");
		Assert.Null(Find("PaySelectRoot"));
		Assert.Equal("goods02", LastOrder().GoodsID);
		Assert.Contains("\"PayWay\":\"3\"", Host.log.FindLast(l => l.StartsWith("android: GuoneiPay(")));
		Send("shopButton3 OnClick");
		Send("PaySelect Cancel");
		Assert.Null(Find("PaySelectRoot"));
	}

	[Fact]
	public void OtherChannelsPayTheWayTheSdkGave()
	{
		Send("MrN SetPayWay 11");
		Send("shopButton2 OnClick");
		Assert.Null(Find("PaySelectRoot"));
		Assert.Contains("\"PayWay\":\"11\"", Host.log.FindLast(l => l.StartsWith("android: GuoneiPay(")));
	}

	[Fact]
	public void HuaweiReceiptIsVerifiedAtTheGivenUrl()
	{
		Send("shopButton2 OnClick");
		MrNOlder order = LastOrder();
		// The callback joins five fields with @: the fourth is the order ID and the fifth is the
		// address the receipt is checked at, here the test server. This first try grants nothing
		// because the order is not yet marked paid.
		Send("MrN GuoneiHuaWeiPaySucCallBack data@sig@goods02@" + order.OlderID + "@" + server.Url + "huawei");
		Assert.False(gameManager.hasShopItem[1]);
		Assert.Contains("\"productId\":\"goods02\"", SavedOrders());
		server.MarkPaid(order.OlderID);
		Send("MrN GuoneiHuaWeiPaySucCallBack data@sig@goods02@" + order.OlderID + "@" + server.Url + "huawei");
		Assert.True(gameManager.hasShopItem[1]);
		Assert.Equal(2, gameManager.XpRate);
	}

	[Fact]
	public void HuaweiMakeUpOrderBuysAtOnce()
	{
		Send("MrN GuoneiPayHuaWeiBuDan goods04");
		Assert.True(Logged("android: CloseAD()"));
		Assert.Equal("True", PlayerPrefs.GetString("hasShopItem3"));
	}

	[Fact]
	public void LoginQueriesThePlayersSavedOrdersAgain()
	{
		Send("MrN SetPlayerID p1");
		Assert.True(MrN.IsLogin);
		Assert.True(Logged("android: ShowAD()"));
		Send("shopButton1 OnClick");
		Send("shopButton2 OnClick");
		MrNOlder order = LastOrder();
		Send("MrN GuoneiHuaWeiPaySucCallBack data@sig@goods02@" + order.OlderID + "@" + server.Url + "huawei");
		Assert.False(gameManager.hasShopItem[1]);
		server.MarkPaid(order.OlderID);
		// At this point goods01's order is unconfirmed, and goods02's order was marked paid only
		// after its failed check. The next login must grant goods02 from the saved orders, while
		// goods01's order stays saved and ungranted.
		Restart();
		Send("MrN SetPlayerID p1");
		Assert.True(gameManager.hasShopItem[1]);
		Assert.False(gameManager.hasShopItem[0]);
		Assert.Contains("goods01", SavedOrders());
	}

	[Fact]
	public void LoginShowsNoAdsOnceTheyAreBought()
	{
		PlayerPrefs.SetString("hasShopItem3", "True");
		// With goods04 saved as owned, the login skips the ShowAD call it makes in the test above.
		Send("MrN SetPlayerID p1");
		Assert.False(Logged("android: ShowAD()"));
	}

	[Fact]
	public void FailedLoginShowsTheLoginButton()
	{
		Assert.Null(Find("loginButton"));
		Send("MrN HuaWeiLoginFail x");
		Assert.NotNull(Find("loginButton"));
		Send("MrN GuoneiLogin");
		Assert.True(Logged("android: GuoneiLogin(GuoneiLogin)"));
	}

	[Theory]
	[InlineData("1", 0)]
	[InlineData("2", 1)]
	[InlineData("3", 2)]
	public void RedeemCodeGrantsItsOwnItem(string goodsId, int index)
	{
		// Each code grants the item at index goods ID minus one, and in each case only that item's
		// multiplier moves off its base value of 1.
		server.AddCode("CODE" + goodsId, goodsId);
		Find<InputField>("DuiHuanMa").text = "CODE" + goodsId;
		Send("OptionWindow TapDuiHuanMa");
		Assert.True(gameManager.hasShopItem[index]);
		Assert.Equal("兑换成功。", Find<Text>("tip").text);
		Assert.Equal(index == 0 ? 2.0f : 1.0f, gameManager.recoverLifeSpeed);
		Assert.Equal(index == 1 ? 2 : 1, gameManager.XpRate);
		Assert.Equal(index == 2 ? 2.0f : 1.0f, gameManager.feverSpeedRate);
	}

	[Fact]
	public void RedeemCodeWorksOnceAndRefusesUnknownOrOwnedGoods()
	{
		// A code is accepted only once. DuiHuanSuc called directly gives separate tips for owned
		// goods and for an unknown goods ID.
		server.AddCode("ADFREE", "4");
		Find<InputField>("DuiHuanMa").text = "ADFREE";
		Send("OptionWindow TapDuiHuanMa");
		Assert.True(Logged("android: CloseAD()"));
		Assert.Equal("True", PlayerPrefs.GetString("hasShopItem3"));
		Send("OptionWindow TapDuiHuanMa");
		Assert.Equal("兑换码无效。", Find<Text>("tip").text);
		Send("OptionWindow DuiHuanSuc 4");
		Assert.Equal("兑换物品已存在。", Find<Text>("tip").text);
		Send("OptionWindow DuiHuanSuc 9");
		Assert.Equal("兑换物品有误，未找到可兑换的物品。", Find<Text>("tip").text);
	}
}
