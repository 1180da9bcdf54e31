/*
 * Gives static, lazily cached access to the game's manager components. On first use, each property
 * finds a scene object by a fixed name, takes the component from it and keeps it in a static
 * field, so later reads skip the search. The fields are static, so every caller shares the cache.
 * Unity's overloaded null check treats a destroyed component as null, so the first read after its
 * object is destroyed searches the scene again.
 */
using UnityEngine;

public class scriptManager : MonoBehaviour {
	/// <summary>
	/// Backing caches, one per property. All start null and are filled only by the matching getter.
	/// </summary>
	static gameManager	gameManagerScriptChache = null;
	static buildManager buildManagerScriptChache = null;
	static foodManager	foodManagerScriptChache = null;
	static foodStockManager	foodStockManagerScriptChache = null;
	static cookPointManager	cookPointManagerScriptChace = null;
	static customerManager	customerManagerScriptChache = null;
	static eventDataManager eventDataManagerScriptChache = null;
	static shopLvManager	shopLvManagerChache = null;
	static Swipe	SwipeScriptChache = null;
	static fontManager	fontScriptChache = null;
	static SoundManager	soundScriptChache = null;
	static effectManager	effectScriptChache = null;
	static infomationManager infomationManagerChache = null;
	static tutorialManager tutorialManagerChache = null;
	static weekManager weekManagerChache = null;
	static ExecManager weekExecManagerChache = null;
	static TimeManager timeManagerChache = null;
	static ExecManager hpExecManagerChache = null;
	static IAPManager IAPManagerChache = null;
	static AdMobMediationController AdMobMediationControllerChache = null;
	static localizeManager localizeManagerChache = null;

	/// <summary>
	/// ゲーム上の値を取得するための機能群が書かれているスクリプト
	/// </summary>
	public static gameManager	gameManagerScript	{ get {
			// The search runs only while the cache is null, so it happens on the first read and
			// again after the cached component is destroyed.
			if (gameManagerScriptChache == null) {
					gameManagerScriptChache = GameObject.Find ("gameManager").GetComponent<gameManager> ();
					//見つからない場合は異常
					if(gameManagerScriptChache == null) {
						Debug.Log("gameManagerが見つかりません。");
						Debug.Break();
					}
			}
			// Returns the cached component, which is null only if the lookup above failed.
			return gameManagerScriptChache;
		}
	}

	/// <summary>
	/// 建築系の機能群が書かれているスクリプト
	/// </summary>
	public static buildManager buildManagerScript	{ get {
			if (buildManagerScriptChache == null) {
				// The names in these Find calls must match the scene objects exactly, because Find
				// compares the full name.
				buildManagerScriptChache = GameObject.Find ("buildManager").GetComponent<buildManager> ();
				//見つからない場合は異常
				if(buildManagerScriptChache == null) {
					Debug.Log("buildManagerが見つかりません。");
					Debug.Break();
				}
			}
			return buildManagerScriptChache;
		}
	}

	/// <summary>
	/// 食材が持つ機能が書かれているスクリプト
	/// </summary>
	public static foodManager	foodManagerScript	{ get {
			if (foodManagerScriptChache == null) {
				foodManagerScriptChache = GameObject.Find ("foodManager").GetComponent<foodManager> ();
				//見つからない場合は異常
				if(foodManagerScriptChache == null) {
					Debug.Log("foodManagerが見つかりません。");
					Debug.Break();
				}
			}
			return foodManagerScriptChache;
		}
	}

	/// <summary>
	/// 食材の所持数を管理するスクリプト
	/// </summary>
	public static foodStockManager	foodStockManagerScript	{ get {
			if (foodStockManagerScriptChache == null) {
				foodStockManagerScriptChache = GameObject.Find ("foodStockManager").GetComponent<foodStockManager> ();
				//見つからない場合は異常
				if(foodStockManagerScriptChache == null) {
					Debug.Log("foodStockManagerが見つかりません。");
					Debug.Break();
				}
			}
			return foodStockManagerScriptChache;
		}
	}

	/// <summary>
	/// 料理人の参加状況を管理するスクリプト
	/// </summary>
	public static cookPointManager	cookPointManagerScript	{ get {
			if (cookPointManagerScriptChace == null) {
				cookPointManagerScriptChace = GameObject.Find ("cookPointManager").GetComponent<cookPointManager> ();
				//見つからない場合は異常
				if(cookPointManagerScriptChace == null) {
					Debug.Log("cookPointManagerが見つかりません。");
					Debug.Break();
				}
			}
			return cookPointManagerScriptChace;
		}
	}

	/// <summary>
	/// 現在の客状態を管理しているスクリプト
	/// </summary>
	public static customerManager customerManagerScript	{ get {
			// The first read can come from any script's Awake, Start or event handler. The getter
			// imposes no ordering of its own, so the named object must already be in the loaded
			// scene by then.
			if (customerManagerScriptChache == null) {
				customerManagerScriptChache = GameObject.Find ("customerManager").GetComponent<customerManager> ();
				//見つからない場合は異常
				if(customerManagerScriptChache == null) {
					Debug.Log("customerManagerが見つかりません。");
					Debug.Break();
				}
			}
			return customerManagerScriptChache;
		}
	}

	/// <summary>
	/// イベントデータを管理しているスクリプト
	/// </summary>
	public static eventDataManager eventDataManagerScript	{ get {
			if (eventDataManagerScriptChache == null) {
				eventDataManagerScriptChache = GameObject.Find ("eventDataManager").GetComponent<eventDataManager> ();
				//見つからない場合は異常
				if(eventDataManagerScriptChache == null) {
					Debug.Log("eventDataManagerが見つかりません。");
					Debug.Break();
				}
			}
			return eventDataManagerScriptChache;
		}
	}

	public static shopLvManager shopLvManagerScript	{ get {
			if (shopLvManagerChache == null) {
				shopLvManagerChache = GameObject.Find ("shopLvManager").GetComponent<shopLvManager> ();
				//見つからない場合は異常
				if(shopLvManagerChache == null) {
					Debug.Log("shopLvManagerが見つかりません。");
					Debug.Break();
				}
			}
			return shopLvManagerChache;
		}
	}

	public static Swipe swipeScript	{ get {
			if (SwipeScriptChache == null) {
				// The Swipe component lives on the object named InputManager, so the logged
				// message names that object rather than the type.
				SwipeScriptChache = GameObject.Find ("InputManager").GetComponent<Swipe> ();
				//見つからない場合は異常
				if(SwipeScriptChache == null) {
					Debug.Log("InputManagerが見つかりません。");
					Debug.Break();
				}
			}
			return SwipeScriptChache;
		}
	}

	/// <summary>
	/// フォントを管理しているスクリプト
	/// </summary>
	public static fontManager fontManagerScript	{ get {
			if (fontScriptChache == null) {
				fontScriptChache = GameObject.Find ("fontManager").GetComponent<fontManager> ();
				//見つからない場合は異常
				if(fontScriptChache == null) {
					Debug.Log("fontManagerが見つかりません。");
					Debug.Break();
				}
			}
			return fontScriptChache;
		}
	}

	/// <summary>
	/// The object searched for here is SoundManager with a capital S, matching the type name.
	/// </summary>
	public static SoundManager soundManagerScript { get {
			if (soundScriptChache == null) {
				soundScriptChache = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
				//見つからない場合は異常
				if(soundScriptChache == null) {
					Debug.Log("SoundManagerが見つかりません。");
					Debug.Break();
				}
			}
			return soundScriptChache;
		}
	}

	public static effectManager effectManagerScript { get {
			// Like every getter here, this reads no instance state, so scriptManager itself needs
			// no instance in the scene for these properties to work.
			if (effectScriptChache == null) {
				effectScriptChache = GameObject.Find ("effectManager").GetComponent<effectManager> ();
				//見つからない場合は異常
				if(effectScriptChache == null) {
					Debug.Log("effectManagerが見つかりません。");
					Debug.Break();
				}
			}
			return effectScriptChache;
		}
	}

	/// <summary>
	/// 情報パネルを管理するスクリプト
	/// </summary>
	public static infomationManager infomationManagerScript { get {
			if (infomationManagerChache == null) {
				infomationManagerChache = GameObject.Find ("infomationManager").GetComponent<infomationManager> ();
				//見つからない場合は異常
				if(infomationManagerChache == null) {
					Debug.Log("infomationManagerが見つかりません。");
					Debug.Break();
				}
			}
			return infomationManagerChache;
		}
	}

	/// <summary>
	/// チュートリアルを管理するスクリプト
	/// </summary>
	public static tutorialManager tutorialManagerScript { get {
			// pay.cs finds the tutorialManager object by name directly rather than through this
			// property. Both paths search for the same object name.
			if (tutorialManagerChache == null) {
				tutorialManagerChache = GameObject.Find ("tutorialManager").GetComponent<tutorialManager> ();
				//見つからない場合は異常
				if(tutorialManagerChache == null) {
					Debug.Log("tutorialManagerが見つかりません。");
					Debug.Break();
				}
			}
			return tutorialManagerChache;
		}
	}

	/// <summary>
	/// 曜日を管理するスクリプト
	/// </summary>
	public static weekManager weekManagerScript { get {
			if (weekManagerChache == null) {
				// GameObject.Find skips inactive objects, so each named manager object must be
				// active at the first read.
				weekManagerChache = GameObject.Find ("weekManager").GetComponent<weekManager> ();
				//見つからない場合は異常
				if(weekManagerChache == null) {
					Debug.Log("weekManagerが見つかりません。");
					Debug.Break();
				}
			}
			return weekManagerChache;
		}
	}

	/// <summary>
	/// weekExecManagerScript and hpExecManagerScript both return ExecManager, but they search for
	/// two differently named objects and keep separate caches, so they refer to separate
	/// components.
	/// </summary>
	public static ExecManager weekExecManagerScript { get {
			if (weekExecManagerChache == null) {
				weekExecManagerChache = GameObject.Find ("weekExecManager").GetComponent<ExecManager> ();
				//見つからない場合は異常
				if(weekExecManagerChache == null) {
					Debug.Log("weekExecManagerが見つかりません。");
					Debug.Break();
				}
			}
			return weekExecManagerChache;
		}
	}

	/// <summary>
	/// 時間を管理するスクリプト
	/// </summary>
	public static TimeManager timeManagerScript { get {
			if (timeManagerChache == null) {
				timeManagerChache = GameObject.Find ("TimeManager").GetComponent<TimeManager> ();
				//見つからない場合は異常
				if(timeManagerChache == null) {
					Debug.Log("timeManagerが見つかりません。");
					Debug.Break();
				}
			}
			return timeManagerChache;
		}
	}

	/// <summary>
	/// 体力を管理するスクリプト
	/// </summary>
	public static ExecManager hpExecManagerScript { get {
			if (hpExecManagerChache == null) {
				hpExecManagerChache = GameObject.Find ("hpExecManager").GetComponent<ExecManager> ();
				//見つからない場合は異常
				if(hpExecManagerChache == null) {
					Debug.Log("hpExecManagerが見つかりません。");
					Debug.Break();
				}
			}
			return hpExecManagerChache;
		}
	}

	/// <summary>
	/// 課金機能を取り扱っているスクリプト
	/// </summary>
	public static IAPManager IAPManagerScript { get {
			if (IAPManagerChache == null) {
					// A null result here leaves the in-app purchase calls without a target and
					// returns null to the caller.
					IAPManagerChache = GameObject.Find ("IAPManager").GetComponent<IAPManager> ();
					//見つからない場合は異常
					if(IAPManagerChache == null) {
						Debug.Log("IAPManagerが見つかりません。");
						Debug.Break();
					
				}
			}
			return IAPManagerChache;
		}
	}

	/// <summary>
	/// 広告マネージャー
	/// </summary>
	public static AdMobMediationController AdMobMediationControllerScript { get {
			if (AdMobMediationControllerChache == null) {
				AdMobMediationControllerChache = GameObject.Find ("AdMobMediationController").GetComponent<AdMobMediationController> ();
				//見つからない場合は異常
				if(AdMobMediationControllerChache == null) {
					Debug.Log("AdMobMediationControllerが見つかりません。");
					Debug.Break();
				}
			}
			return AdMobMediationControllerChache;
		}
	}

	/// <summary>
	/// ローカライズデータ配布のためのスクリプト
	/// </summary>
	public static localizeManager localizeManagerScript { get {
			if (localizeManagerChache == null) {
				// localizeText, permissionChecker, messageFace and shopButton all reach the
				// localization tables through this property.
				localizeManagerChache = GameObject.Find ("localizeManager").GetComponent<localizeManager> ();
				//見つからない場合は異常
				if(localizeManagerChache == null) {
					Debug.Log("localizeManagerが見つかりません。");
					Debug.Break();
				}
			}
			return localizeManagerChache;
		}
	}
}
