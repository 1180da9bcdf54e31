/*
 * Sends messages to named objects to drive the option window, the SDK sound callbacks and the SDK
 * privacy and customer-service switches. Each test then checks Host.log lines, saved PlayerPrefs
 * strings and scene objects. SceneTest empties PlayerPrefs before each test, so in these tests
 * every toggle starts on and the first tap turns it off. Restart keeps PlayerPrefs and the
 * scripts' statics, which lets a test check what a setting does at the next start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OptionsTests : SceneTest
{
	[Fact]
	public void BgmToggleSavesTheSettingAndSwitchesTheMusic()
	{
		Send("OptionWindow TapBgmButton");
		Assert.True(Logged("audio: se plays se_ok once"));
		Assert.True(Logged("audio: bgm stops"));
		Assert.Equal("False", PlayerPrefs.GetString("isBgm"));
		// Cleared so that a bgm line from the start or from the first tap can't satisfy the next
		// check.
		Host.log.Clear();
		Send("OptionWindow TapBgmButton");
		Assert.True(Logged("audio: bgm plays bgm_shop"));
		Assert.True(scriptManager.gameManagerScript.GetIsBgm());
	}

	[Fact]
	public void SeToggleSilencesEffects()
	{
		Send("OptionWindow TapSeButton");
		Assert.Equal("False", PlayerPrefs.GetString("isSe"));
		Host.log.Clear();
		Send("OptionWindow TapTOSButton");
		// With effects off, the terms tap must log no se_ok line. The log was cleared just before,
		// so any such line would come from this tap.
		Assert.False(Logged("audio: se plays se_ok once"));
		Send("OptionWindow TapSeButton");
		Send("OptionWindow TapTOSButton");
		Assert.True(Logged("audio: se plays se_ok once"));
	}

	[Fact]
	public void PushToggleSavesTheSetting()
	{
		Send("OptionWindow TapPushButton");
		Assert.Equal("False", PlayerPrefs.GetString("isPush"));
		Send("OptionWindow TapPushButton");
		Assert.True(scriptManager.gameManagerScript.GetIsPush());
	}

	[Fact]
	public void SdkSoundCallbacksActOnlyWhenTheStateDiffers()
	{
		Host.log.Clear();
		// Music is already on from the start, so openSound must change nothing. stopSound then
		// turns the music off, and only the next openSound plays it again.
		Send("CYReceiver openSound");
		Assert.False(Logged("audio: bgm plays bgm_shop"));
		Send("CYReceiver stopSound");
		Assert.True(Logged("audio: bgm stops"));
		Assert.False(scriptManager.gameManagerScript.GetIsBgm());
		Host.log.Clear();
		Send("CYReceiver openSound");
		Assert.True(Logged("audio: bgm plays bgm_shop"));
	}

	[Fact]
	public void SavedOffSettingsShowAfterARestart()
	{
		Send("OptionWindow TapBgmButton");
		Send("OptionWindow TapSeButton");
		Send("OptionWindow TapPushButton");
		// Restart keeps PlayerPrefs, so the rebuilt buttons must show all three off states, and
		// both the start and the coin tap must stay silent.
		Restart();
		Assert.Equal("bgmButton_off", Find<Image>("bgmButton").sprite.name);
		Assert.Equal("seButton_off", Find<Image>("seButton").sprite.name);
		Assert.Equal("pushButton_off", Find<Image>("pushButton").sprite.name);
		Assert.DoesNotContain("audio: bgm plays bgm_shop", Host.log);
		Send("COIN OnMouseDown");
		Assert.DoesNotContain("audio: se plays se_coin once", Host.log);
	}

	[Fact]
	public void HelpOpensUnderTheCanvas()
	{
		Send("OptionWindow TapHelpButton");
		Assert.Same(Find("Canvas").transform, Find("HelpWindow(Clone)").transform.parent);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Send("OptionWindow TapTOSButton");
		Send("OptionWindow TapSctButton");
		Send("OptionWindow TapPrivacyPolicyButton");
		Send("shopWindow TapTOSButton");
		Send("shopWindow TapSctButton");
		Send("OptionWindow YSZCClick");
		Send("OptionWindow ClickPrivacyPolicyButton");
		// Terms and special terms are each opened from both the option window and the shop window,
		// hence two lines apiece.
		Assert.Equal(2, Host.log.FindAll(l => l == "browser: http://www.studio.example/tos.html").Count);
		Assert.Equal(2, Host.log.FindAll(l => l == "browser: http://www.studio.example/sct.html").Count);
		Assert.True(Logged("browser: http://www.studio.example/privacy.html"));
		Assert.True(Logged("browser: http://www.studio.example/yxys2019123.html"));
		Assert.True(Logged("talkingdata: privacy policy opened"));
	}

	[Fact]
	public void PrivacyPolicyButtonAndDialogFollowTheSdk()
	{
		Assert.NotNull(Find("PrivacyPolicyButton"));
		Assert.True(Logged("android: OnShowYSZC()"));
		Send("MrN YSZCYes");
		Restart();
		// After YSZCYes the next start doesn't ask. DeleteAll then empties the saved prefs, so
		// NotUseYSZC alone must keep both the dialog and the button away at the following start.
		Assert.False(Logged("android: OnShowYSZC()"));
		PlayerPrefs.DeleteAll();
		Send("MrN NotUseYSZC");
		Restart();
		Assert.Null(Find("PrivacyPolicyButton"));
		Assert.False(Logged("android: OnShowYSZC()"));
	}

	[Fact]
	public void CustomerServiceShowsWhenTheSdkAsks()
	{
		Assert.Null(Find("KFQQ"));
		Send("MrN UseKFQQ");
		Restart();
		Assert.NotNull(Find("KFQQ"));
	}
}
