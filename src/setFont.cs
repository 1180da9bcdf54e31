/*
 * At Start, sets the Text on this object to a font chosen by type from the font manager, and to a
 * color from the same manager unless color is NOCHANGE.
 */
using UnityEngine;
using UnityEngine.UI;

public class setFont : MonoBehaviour {
	public fontManager.FONTSIZE		size;
	public fontManager.FONTTYPE		type;
	public fontManager.FONTCOLOR	color;

	void Start () {
		Text text = GetComponent<Text> ();
		// Without a Text component, the object name is logged and nothing changes.
		if (text == null) {
			Debug.Log ("テキストコンポーネントが貼り付けられていません。 : " + gameObject.name);
			return;
		}

		text.font = scriptManager.fontManagerScript.GetFont (type);

		//描画色は変更する
		if (color != fontManager.FONTCOLOR.NOCHANGE) {
			text.color = scriptManager.fontManagerScript.GetColor (color);
		}
	}
}
