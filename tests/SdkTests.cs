/*
 * Checks how the scripts answer messages that the platform SDKs send by object name, and the calls
 * they make back. Those calls show in Host.log as lines starting with android:, appsflyer:,
 * permission: or dialog:. Static flags set by these messages persist between sends within one
 * test, and SceneTest resets the ones it names before each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SdkTests : SceneTest
{
	[Fact]
	public void CYReceiverSetsAdsVersionAndReward()
	{
		Send("CYReceiver CY_IfUseSDKLogin x_true");
		Assert.True(Title.isShowAD);
		Send("CYReceiver CY_IfUseSDKLogin x_false");
		Assert.False(Title.isShowAD);
		Send("CYReceiver SetGameShowVersion 1.2.3");
		Assert.Equal("1.2.3", Find<Text>("version").text);
		gameManager.setReward = false;
		Send("CYReceiver CY_ShowReward");
		Assert.True(gameManager.setReward);
	}

	[Fact]
	public void MrNTakesSdkSettingsAndCallsTheSdk()
	{
		Send("MrN UseSDKQuit");
		Send("MrN UseKFQQ");
		Send("MrN NotUseYSZC");
		Assert.True(MrN.isNeedSDKQuit);
		Assert.True(MrN.isNeedKFQQ);
		Assert.False(Title.isPrivacyPolicy);
		Send("MrN AddLog hello");
		MrN.ShowAD();
		MrN.CloseAD();
		MrN.OnEscClick();
		MrN.OnShowYSZC();
		MrN.OnYSZCYes();
		MrN.OnCXX();
		// GetRange takes the last seven log lines, so the seven calls must be logged in exactly
		// this order with nothing between them, AddLog's line first.
		Assert.Equal(new[] { "android: DebugLog(hello)", "android: ShowAD()", "android: CloseAD()", "android: OnEscClick()",
			"android: OnShowYSZC()", "android: OnYSZCYes()", "android: OnCXX()" }, Host.log.GetRange(Host.log.Count - 7, 7));
	}

	[Fact]
	public void AppsFlyerConversionDataIsPrinted()
	{
		Send("AppsFlyerTrackerCallbacks didReceiveConversionData {\"af_status\":\"Organic\"}");
		Send("AppsFlyerTrackerCallbacks didReceiveConversionDataWithError timeout");
		Assert.True(Logged("log: AppsFlyerTrackerCallbacks:: got conversion data = {\"af_status\":\"Organic\"}"));
		Assert.True(Logged("log: AppsFlyerTrackerCallbacks:: got conversion data error = timeout"));
	}

	[Fact]
	public void AllowedPermissionOpensTheShareWindow()
	{
		permissionChecker checker = Find<permissionChecker>("permissionChecker");
		Assert.Equal("确定", checker.ok);
		Assert.Equal("是否允许游戏访问SD卡？", checker.writePermissionReq);
		// Permission starts denied because SceneTest clears AndroidJavaClass.granted; only the
		// Allow sent after requestPermission grants it.
		Assert.False(checker.getPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE));
		checker.requestPermission();
		Send("UniAndroidPermission Allow");
		Assert.True(checker.getPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE));
		Assert.Same(Find("Canvas").transform, Find("SnsWindow(Clone)").transform.parent);
	}

	[Fact]
	public void DeniedPermissionShowsTheErrorAndInfoAsksAgain()
	{
		permissionChecker checker = Find<permissionChecker>("permissionChecker");
		checker.requestPermission();
		Send("UniAndroidPermission Deny");
		Assert.True(Logged("dialog:  " + checker.writePermissionError + " [确定]"));
		Assert.Null(Find("SnsWindow(Clone)"));
		Host.log.Clear();
		checker.showWritePersissionError();
		Assert.True(Logged("dialog:  " + checker.writePermissionInfo + " [确定]"));
		// Pressing OK on the info dialog must ask for the permission again. This gives the same
		// permission line that StartTests expects from the scene start.
		Send("NativeDialogs Press 确定");
		Assert.True(Logged("permission: asks for " + AndroidPermission.WRITE_EXTERNAL_STORAGE));
	}

	[Fact]
	public void CoinTapSendsTheCustomerAwayAndMovesTheTutorial()
	{
		// The tutorial starts out waiting for the customer to eat. The coin tap must end that wait
		// and advance the tutorial to step 1.
		Assert.True(tutorialManager.isEatWeight);
		Send("COIN OnMouseDown");
		Assert.Null(Find("customer"));
		Assert.True(Logged("audio: se plays se_coin once"));
		Assert.False(tutorialManager.isEatWeight);
		Assert.Equal(1, scriptManager.tutorialManagerScript.step);
	}

	[Fact]
	public void CoinTapIsBlockedWhileAWindowIsOpen()
	{
		Find<permissionChecker>("permissionChecker").requestPermission();
		Send("UniAndroidPermission Allow");
		// The open share window blocks this tap. After it is hidden, windowOpen = 1 on its own
		// still blocks, and only 0 lets the customer leave.
		Send("COIN OnMouseDown");
		Assert.NotNull(Find("customer"));
		Find("SnsWindow(Clone)").SetActive(false);
		gameManager.windowOpen = 1;
		Send("COIN OnMouseDown");
		Assert.NotNull(Find("customer"));
		gameManager.windowOpen = 0;
		Send("COIN OnMouseDown");
		Assert.Null(Find("customer"));
	}
}
