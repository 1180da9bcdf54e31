/*
 * Replaces the attached Text's content with the localized string for the current language, using
 * the original content as the lookup key, once per component.
 */
using UnityEngine;
using UnityEngine.UI;

// SHOP2017 UI文言翻訳バージョン
// このコンポーネントが付けられた Text の各文言を翻訳してくれます
public class localizeText : MonoBehaviour {
	public Text text;	//描画用テキストコンポーネント

	private bool hasChange;

	void Awake() {
		TranslateText();
	}

	void OnEnable() {
		TranslateText();
	}

	void TranslateText() {
		// This guard stops a later OnEnable from using the already translated string as a key.
		if (!hasChange) {
			if (text == null) {
				text = GetComponent<Text> ();
			}
			text.text = scriptManager.localizeManagerScript.GetString (text.text);
			hasChange = true;
		}
	}
}
