/*
 * Loads the localization sheets from a Resources asset into one string dictionary per language and
 * answers lookups for the language held in currentLanguage. The object survives scene loads, so
 * every script that reaches it through scriptManager sees the same tables. The tables are filled
 * in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class localizeManager : MonoBehaviour {
	public enum LANGUAGE {
		JPN = 0,	//日本語
		CN,		//中国語
		MAX
	}
	public LANGUAGE currentLanguage;

	/// <summary>
	/// Indexed by the LANGUAGE value. Each slot stays null until Start creates its dictionary.
	/// </summary>
	public Dictionary<string,string>[] dic = new Dictionary<string,string>[(int)LANGUAGE.MAX];

	void Awake() {
		//お店ではシーン切り替えを行わないのでオブジェクトをロード時に削除しない様に指定
		DontDestroyOnLoad(this.gameObject);
	}

	void Start () {
		Entity_LocalizeUI localizeList = Resources.Load ("Data/localizeText") as Entity_LocalizeUI;
		//dic の初期化を行う
		for(int i = 0; i < (int)LANGUAGE.MAX; i++) {
			dic[i] = new Dictionary<string,string> ();
		}

		for (int i = 0; i < localizeList.sheets.Count; i++) {
			if (Debug.isDebugBuild) {
				Debug.Log ("----------" + localizeList.sheets [i].name + "----------");
			}

			List<Entity_LocalizeUI.Param> list = localizeList.sheets [i].list;
			for (int j = 0; j < list.Count; j++) {
				Entity_LocalizeUI.Param param = list [j];

				if (Debug.isDebugBuild) {
					Debug.Log ("ID : " + param.ID + " JPN : " + param.JPN + " CN : " + param.CN);
				}

				// Add throws on an ID that is already present, so an ID repeated anywhere across
				// the sheets stops loading at that row.
				dic [(int)LANGUAGE.JPN].Add (param.ID, param.JPN);
				dic [(int)LANGUAGE.CN].Add (param.ID, param.CN);
			}
			if (Debug.isDebugBuild) {
				Debug.Log ("---------- END ----------");
			}
		}
	}

	//テキスト取得用関数
	public string GetString(string key) {
		if (Debug.isDebugBuild) {
			if(!dic[(int)currentLanguage].ContainsKey(key)) {
				Debug.Log("ローカライズデータにキーがありません！ : " + key);
			}
		}

		// A missing key throws KeyNotFoundException after the debug-only warning above.
		return dic[(int)currentLanguage][key];
	}

	public float GetFontWidth() {
		float fontWidth = 23.0f; //一文字の描画幅を返す関数どの言語も23fで描画される

		return fontWidth;
	}
}
