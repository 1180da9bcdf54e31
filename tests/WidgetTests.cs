/*
 * Checks small UI scripts on a fresh scene: localisation, fonts, page buttons and their new marks,
 * the message bubble's size and placement, and the next-day label. Most tests send a message to a
 * named object, then read back the Text, Image, RectTransform or script fields it changed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests : SceneTest
{
	[Fact]
	public void LocalisationAnswersInTheCurrentLanguageAndTranslatesLabelsOnce()
	{
		localizeManager localize = scriptManager.localizeManagerScript;
		Assert.Equal("商店", localize.GetString("STR_SHOP"));
		localize.currentLanguage = localizeManager.LANGUAGE.JPN;
		Assert.Equal("ショップ", localize.GetString("STR_SHOP"));
		Assert.Equal(23.0f, localize.GetFontWidth());
		Text label = Find<Text>("nextDay");
		Assert.Equal("第二天", label.text);
		// Toggling the label runs OnEnable again. Its text stays Chinese after the switch to
		// Japanese, which shows that the label is translated only once.
		label.gameObject.SetActive(false);
		label.gameObject.SetActive(true);
		Assert.Equal("第二天", label.text);
	}

	[Fact]
	public void SetFontGivesTheFontOfItsTypeAndItsColour()
	{
		Text title = Find<Text>("optionTitle");
		Assert.Equal("font_bold", title.font.name);
		Assert.Equal(1.0f, title.color.g);
		Text tip = Find<Text>("tip");
		Assert.Equal("font_normal", tip.font.name);
		Assert.Equal(0.25f, tip.color.g);
	}

	[Fact]
	public void PageButtonSwitchesItsSprite()
	{
		Assert.Equal("page_on", Find<Image>("pageButton0").sprite.name);
		Send("pageButton1 OnClick");
		Assert.Equal("page_on", Find<Image>("pageButton1").sprite.name);
		Assert.True(Find<pageButton>("pageButton1").isOn);
		Send("pageButton1 OffClick");
		Assert.Equal("page_off", Find<Image>("pageButton1").sprite.name);
		Assert.False(Find<pageButton>("pageButton1").isOn);
	}

	[Fact]
	public void NewMarkShowsWhilePageHasSomethingNew()
	{
		Assert.True(Find<PageButtonNewMark>("pageButton0").newMark.activeSelf);
		Assert.False(Find<PageButtonNewMark>("pageButton1").newMark.activeSelf);
		Assert.True(Find<PageButtonNewMark>("pageButton2").newMark.activeSelf);
		Assert.False(Find<PageButtonNewMark>("pageButton3").newMark.activeSelf);
		scriptManager.eventDataManagerScript.newEvents.Add("1_9");
		scriptManager.customerManagerScript.newCustomerIds = new int[0];
		// One frame lets the marks refresh: the new event lights page 1's mark, and the emptied
		// newCustomerIds clears page 2's.
		Host.Frame();
		Assert.True(Find<PageButtonNewMark>("pageButton1").newMark.activeSelf);
		Assert.False(Find<PageButtonNewMark>("pageButton2").newMark.activeSelf);
		Assert.False(Find<PageButtonNewMark>("pageButton3").newMark.activeSelf);
	}

	[Fact]
	public void BubbleFitsEachMessageInARow()
	{
		// The doubled backslash sends a literal backslash-n, which the bubble turns into a real
		// line break, as the next assertion shows.
		Send("BUBBLE SetText hello world\\nhi");
		Send("BUBBLE SetWindow hello world\\nhi");
		messageFace bubble = Find<messageFace>("BUBBLE");
		Assert.Equal("hello world\nhi", bubble.text.text);
		Assert.Equal(11, bubble.GetMaxLength());
		Assert.Equal(2, bubble.GetLine());
		// Between the two cases the longest line changes by 8 characters and the width by 184,
		// which is 23 per character. One line fewer takes 36 off the height.
		Assert.Equal(new Vector2(276.0f, 108.0f), Find<RectTransform>("BUBBLE").sizeDelta);
		Send("BUBBLE SetWindow abc");
		RectTransform frame = Find<RectTransform>("BUBBLE");
		Assert.Equal(new Vector2(92.0f, 72.0f), frame.sizeDelta);
		Assert.Equal(-214.0f, frame.position.x);
		Assert.Equal(72.0f, Find<LayoutElement>("BUBBLE").minHeight);
		Assert.Equal(new Vector2(69.0f, 72.0f), bubble.text.GetComponent<RectTransform>().sizeDelta);
		Assert.Equal(5.0f, bubble.text.transform.localPosition.x);
	}

	[Fact]
	public void MirroredBubbleStandsOnTheOtherSide()
	{
		Send("BUBBLE_MIRROR SetWindow abc");
		messageFace bubble = Find<messageFace>("BUBBLE_MIRROR");
		// The mirror gets the plain bubble's numbers with the sign turned: 214 against -214, and
		// -5 against 5.
		Assert.Equal(214.0f, bubble.transform.position.x);
		Assert.Equal(-5.0f, bubble.text.transform.localPosition.x);
	}

	[Fact]
	public void BubbleStandsInTheCanvasUnitsWhereverTheCanvasIs()
	{
		Find("Canvas").transform.position = new Vector3(320.0f, 568.0f, 0.0f);
		Send("BUBBLE SetWindow abc");
		// With the canvas moved to (320, 568), a repeated SetWindow must still leave the bubble at
		// -214 in canvas units.
		Send("BUBBLE SetWindow abc");
		Assert.Equal(new Vector3(-214.0f, 0.0f, 0.0f), Find("BUBBLE").transform.localPosition);
	}

	[Fact]
	public void BubbleFadesPanelAndText()
	{
		Send("BUBBLE SetAlpha 0.5");
		Assert.Equal(0.5f, Find<Image>("BUBBLE").color.a);
		Assert.Equal(0.5f, Find<messageFace>("BUBBLE").text.color.a);
	}

	[Fact]
	public void NextDayLabelShowsTheText()
	{
		Send("nextDay SetText 明天");
		Assert.Equal("明天", Find<Text>("nextDay").text);
	}
}
