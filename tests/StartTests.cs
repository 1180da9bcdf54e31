/*
 * Checks that a fresh scene start sets up every manager script reachable through scriptManager and
 * loads localised strings. It also checks that the start sets 30 frames per second with vsync off,
 * initialises the conversion tracker with its callbacks and asks for storage permission. Each
 * check reads state or a Host.log line left by the start.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void SceneStartsWithEveryManagerAndTheSdkSetUp()
	{
		Assert.NotNull(scriptManager.gameManagerScript);
		Assert.NotNull(scriptManager.cookPointManagerScript);
		Assert.NotNull(scriptManager.customerManagerScript);
		Assert.NotNull(scriptManager.eventDataManagerScript);
		Assert.NotNull(scriptManager.fontManagerScript);
		Assert.NotNull(scriptManager.soundManagerScript);
		Assert.NotNull(scriptManager.tutorialManagerScript);
		Assert.Equal("已购买", scriptManager.localizeManagerScript.GetString("STR_SHOP_ALREADY_BUY"));
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.True(Logged("appsflyer: init example-dev-key"));
		Assert.True(Logged("appsflyer: app ID com.studio.example"));
		Assert.True(Logged("appsflyer: conversion data to AppsFlyerTrackerCallbacks didReceiveConversionData / didReceiveConversionDataWithError"));
		Assert.True(Logged("permission: asks for " + AndroidPermission.WRITE_EXTERNAL_STORAGE));
	}
}
