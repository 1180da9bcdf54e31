// The scene, built in code as the engine would load it: every object the scripts find by name, with
// blank placeholder art. Managers first; the UI one frame later, as a later scene would load
// (localizeText and permissionChecker look strings up in Awake, after localizeManager's Start).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in two batches, managers and then the interface, by filling inactive objects
/// and activating each batch at once; all state between steps lives in the two static fields.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Objects made by Make and not yet activated. Make adds each parent before its children, so
	/// Load activates parents first.
	/// </summary>
	static readonly List<GameObject> loading = new List<GameObject>();
	/// <summary>
	/// Root for window templates. It is made with active false and never queued, so the windows
	/// under it are activated themselves but are not active in the hierarchy; shareWindow copies
	/// its template with Instantiate.
	/// </summary>
	static GameObject prefabs;

	/// <summary>
	/// The one Frame between the loads runs Start only for the managers, because the interface
	/// objects do not exist yet. RunUntilIdle then runs Start for the interface and steps every
	/// coroutine those scripts begin, such as DJPay requests, until none waits.
	/// </summary>
	public static void Build(string payServerUrl)
	{
		Managers(payServerUrl);
		Load();
		Host.Frame();
		Interface();
		Load();
		Host.RunUntilIdle();
	}

	// Objects are made inactive and filled in; Load activates them in order, which runs Awake and OnEnable.
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		if (parent != null)
			g.transform.SetParent(parent.transform);
		// Passing active false leaves the object out of the batch, so it stays inactive until
		// script code turns it on, as Title.ShowLogin does for loginButton.
		if (active)
			loading.Add(g);
		return g;
	}

	static void Load()
	{
		loading.ForEach(g => g.SetActive(true));
		// Cleared so the next Load activates only the next batch.
		loading.Clear();
	}

	static Text Label(string name, GameObject parent, string text, bool localized = false)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		// Localized labels are given a key such as "STR_SHOP" as their text, and the added
		// localizeText is what looks it up.
		if (localized)
			label.gameObject.AddComponent<localizeText>();
		return label;
	}

	/// <summary>
	/// A placeholder sprite with only a name. Host.Render prints that name in brackets, so the
	/// screen shows which art each Image holds.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	/// <summary>
	/// A template window under the inactive prefabs root, with one Text child named text holding
	/// its caption.
	/// </summary>
	static GameObject Window(string name, string text)
	{
		GameObject window = Make(name, prefabs);
		Label("text", window, text);
		return window;
	}

	static void Managers(string payServerUrl)
	{
		prefabs = Make("Prefabs", null, false);
		gameManager game = Make("gameManager").AddComponent<gameManager>();
		game.tosUrl = "http://www.studio.example/tos.html";
		game.sctUrl = "http://www.studio.example/sct.html";
		game.privacyPolicyUrl = "http://www.studio.example/privacy.html";
		Make("localizeManager").AddComponent<localizeManager>().currentLanguage = localizeManager.LANGUAGE.CN;

		GameObject sound = Make("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.bgmSource = Make("bgm", sound).AddComponent<AudioSource>();
		soundManager.bgmSource.clip = new AudioClip { name = "bgm_shop" };
		soundManager.seSource = Make("se", sound).AddComponent<AudioSource>();
		// Clip order follows SoundManager.SE: BUTTON_OK (0) plays se_ok and COIN (1) plays
		// se_coin.
		soundManager.seClips = new[] { new AudioClip { name = "se_ok" }, new AudioClip { name = "se_coin" } };

		fontManager fonts = Make("fontManager").AddComponent<fontManager>();
		// Font order follows FONTTYPE (NORMAL 0, BOLD 1), and colour order follows FONTCOLOR, so
		// BROWN (2) gets (0.4, 0.25, 0.1).
		fonts.fonts = new[] { new Font { name = "font_normal" }, new Font { name = "font_bold" } };
		fonts.colors = new[] { new Color(0.0f, 0.0f, 0.0f), new Color(1.0f, 1.0f, 1.0f), new Color(0.4f, 0.25f, 0.1f) };

		// Customer 5 starts unseen. Of the page lists built in Interface, only page 2's {5, 6}
		// contains it.
		Make("customerManager").AddComponent<customerManager>().newCustomerIds = new[] { 5 };
		// Event key in eventDataManager's "id_index" form, so isNew(8, 3) is true.
		Make("eventDataManager").AddComponent<eventDataManager>().newEvents.Add("8_3");
		Make("tutorialManager").AddComponent<tutorialManager>();
		Make("MrN").AddComponent<MrN>();
		Make("DJPay").AddComponent<DJPay>().ServerUrl = payServerUrl;
		Make("CYReceiver").AddComponent<CYReceiver>();
		MyAppsFlyer appsFlyer = Make("AppsFlyerTrackerCallbacks").AddComponent<MyAppsFlyer>();
		appsFlyer.devKey = "example-dev-key";
		appsFlyer.packageName = "com.studio.example";
		Make("PerformanceManager").AddComponent<PerformanceManager>();
		Make("PermissionTest").AddComponent<PermissionTest>();
		GameObject camera = Make("camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<shareWindow>().snsWindowPrefab = Window("SnsWindow", "分享");
	}

	static void Interface()
	{
		GameObject canvas = Make("Canvas");
		Text tip = Label("tip", canvas, string.Empty);
		tip.gameObject.AddComponent<setFont>().color = fontManager.FONTCOLOR.BROWN;
		// gameManager.AddTip writes into this label, so it has to be wired before any tip is
		// shown.
		scriptManager.gameManagerScript.tipText = tip;
		// cookPointManager's Start writes "x" + XpRate here, for example "x1" when item 1 is not
		// owned.
		Make("cookPointManager").AddComponent<cookPointManager>().rateText = Label("cookPoint", canvas, string.Empty);

		GameObject titleObj = Make("Title", canvas);
		Title title = titleObj.AddComponent<Title>();
		title.versionText = Label("version", titleObj, string.Empty);
		title.loginButton = Make("loginButton", titleObj, false);
		title.loginButton.AddComponent<Button>();
		Label("text", title.loginButton, "登录");

		Shop(canvas);
		Options(canvas);
		// One id list per page tab, four tabs in all. Pages 0 and 3 have no customers.
		int[][] customerIds = { new int[0], new[] { 3, 4 }, new[] { 5, 6 }, new int[0] };
		for (int i = 0; i < customerIds.Length; i++)
		{
			GameObject page = Make("pageButton" + i, canvas);
			page.AddComponent<Image>().sprite = Art("page_off");
			pageButton tab = page.AddComponent<pageButton>();
			tab.OnOff = new[] { Art("page_on"), Art("page_off") };
			// Only tab 0 starts switched on.
			tab.isOn = i == 0;
			PageButtonNewMark mark = page.AddComponent<PageButtonNewMark>();
			mark.myPageIndex = i;
			mark.customerId = customerIds[i];
			mark.newMark = Make("newMark", page);
			mark.newMark.AddComponent<Image>().sprite = Art("new");
		}
		Bubble("BUBBLE", canvas, 1.0f);
		// The mirrored bubble is flipped by x scale -1. Its text is scaled by -1 again in Bubble,
		// and -1 × -1 = 1, so the letters read unflipped.
		Bubble("BUBBLE_MIRROR", canvas, -1.0f);
		GameObject nextDay = Make("nextDay", canvas);
		nextDay.AddComponent<Text>().text = "STR_NEXT_DAY";
		nextDay.AddComponent<localizeText>();
		nextDay.AddComponent<nextDayText>();

		GameObject guest = Make("customer", canvas);
		guest.AddComponent<Image>().sprite = Art("customer");
		guest.AddComponent<customer>();
		// The coin is a child of the customer, so deactivating the customer through customer.Bye
		// hides the coin with it.
		GameObject coin = Make("COIN", guest);
		coin.AddComponent<Image>().sprite = Art("coin");
		coin.AddComponent<pay>();
		Make("permissionChecker", canvas).AddComponent<permissionChecker>();
	}

	static void Shop(GameObject canvas)
	{
		GameObject window = Make("shopWindow", canvas);
		shop shopScript = window.AddComponent<shop>();
		shopScript.ShopBGSP = window.AddComponent<Image>();
		shopScript.newsp = new[] { Art("shop_bg"), Art("shop_bg_admove") };
		// Both start inactive, for script code to turn on.
		shopScript.ShopQFS = Make("ShopQFS", window, false);
		shopScript.ShopADMove = Make("ShopADMove", window, false);
		Label("shopTitle", window, "STR_SHOP", true);

		GameObject select = Make("PaySelect", window);
		PaySelect paySelect = select.AddComponent<PaySelect>();
		paySelect.PaySelectRoot = Make("PaySelectRoot", select, false);
		Label("text", paySelect.PaySelectRoot, "请选择支付方式");
		string[] names = { "不倒翁", "招财猫", "七福神", "付费去广告" };
		// index runs from 1 to 4 while names is read at i - 1, so shopButton1 shows 不倒翁 and
		// shopButton4 shows 付费去广告.
		for (int i = 1; i <= names.Length; i++)
		{
			GameObject item = Make("shopButton" + i, window);
			shopButton button = item.AddComponent<shopButton>();
			button.index = i;
			button.button = item.AddComponent<Button>();
			button.text = Label("name", item, names[i - 1]);
			button.costText = Label("cost", item, string.Empty);
			// All four buttons share the one PaySelect.
			button.payselect = paySelect;
		}
	}

	static void Options(GameObject canvas)
	{
		GameObject window = Make("OptionWindow", canvas);
		OptionButton options = window.AddComponent<OptionButton>();
		Label("optionTitle", window, "STR_OPTION", true).gameObject.AddComponent<setFont>().type = fontManager.FONTTYPE.BOLD;
		options.bgmButtonObj = Toggle("bgmButton", window);
		options.seButtonObj = Toggle("seButton", window);
		options.pushButtonObj = Toggle("pushButton", window);
		// The privacy policy button and KFQQ start inactive and are left to OptionButton to show.
		options.PrivacyPolicyButtonObj = Make("PrivacyPolicyButton", window, false);
		options.PrivacyPolicyButtonObj.AddComponent<Button>();
		options.KFQQ = Make("KFQQ", window, false);
		Label("text", options.KFQQ, "客服QQ");
		options.DuiHuanMa = Make("DuiHuanMa", window).AddComponent<InputField>();
		options.helpPrefab = Window("HelpWindow", "帮助");
	}

	static GameObject Toggle(string name, GameObject parent)
	{
		GameObject toggle = Make(name, parent);
		// For example, "bgmButton" shows "bgmButton_on" and keeps "bgmButton_off" for
		// switchImage.SetOffImage.
		toggle.AddComponent<Image>().sprite = Art(name + "_on");
		toggle.AddComponent<switchImage>().offImage = Art(name + "_off");
		return toggle;
	}

	static void Bubble(string name, GameObject canvas, float mirror)
	{
		GameObject bubble = Make(name, canvas);
		bubble.transform.localScale = new Vector3(mirror, 1.0f, 1.0f);
		bubble.AddComponent<Image>().sprite = Art("bubble");
		bubble.AddComponent<LayoutElement>();
		Text text = Label("text", bubble, string.Empty);
		text.transform.localScale = new Vector3(mirror, 1.0f, 1.0f);
		bubble.AddComponent<messageFace>().text = text;
	}
}
