/*
 * Sizes a message panel to fit a multi-line string, shifts it sideways according to which way it
 * is mirrored, and sets alpha on the panel and its text together. SetWindow records the longest
 * line and the line count, which GetMaxLength and GetLine then report.
 */
using UnityEngine;
using UnityEngine.UI;

public class messageFace : MonoBehaviour {
	public Text text;	//描画用テキストコンポーネント

	/// <summary>
	/// Stays -1 until SetWindow runs.
	/// </summary>
	private int maxLength = -1;
	private int lineCount = 1;

	void Start () {
	
	}

	void Update () {
	
	}

	/// <summary>
	/// Gameobjectに直接文字列を入力する関数
	/// </summary>
	void SetText(string msg) {
		text.text = msg;
	}

	void SetWindow(string msg) {
		string[] lines = msg.Split ('\n');
		maxLength = -1;
		for (int i = 0; i < lines.Length; i++) {
			int length = lines [i].Length;
			if (length > maxLength) {
				maxLength = length;
			}
		}
		lineCount = lines.Length;

		float fontWidth = scriptManager.localizeManagerScript.GetFontWidth ();
		// Width adds one spare character and height adds one spare 36-unit row. With width 23,
		// "ab\ncdef" gives 4*23+23=115 by 2*36+36=108.
		RectTransform rcTrans = GetComponent<RectTransform> ();
		//文字サイズから外枠の大きさを変更する
		rcTrans.sizeDelta = new Vector2(fontWidth * maxLength + fontWidth, 36.0f * lines.Length + 36.0f);
		//スコアパネルの出現位置を変更する
		if(rcTrans.localScale.x > 0) {
			// For a width of 115: (640-115)/2=262.5, negated and shifted by 60 to -202.5. The
			// mirrored branch gives 202.5.
			float x = Mathf.Max (640.0f - rcTrans.sizeDelta.x, 0.0f);
			x /= 2.0f;
			x *= -1.0f;
			x += 60.0f;

			rcTrans.localPosition = new Vector3(x, rcTrans.localPosition.y, rcTrans.localPosition.z);
		} else {
			float x = Mathf.Max (640.0f - rcTrans.sizeDelta.x, 0.0f);
			x /= 2.0f;
			x -= 60.0f;
			
			rcTrans.localPosition = new Vector3(x, rcTrans.localPosition.y, rcTrans.localPosition.z);
		}

		//テキスト位置の変更
		RectTransform textRects = text.GetComponent<RectTransform>();
		float moveTextX = 5.0f;
		if(textRects.localScale.x < 0.0f) {
			moveTextX = -5.0f;
		}
		textRects.localPosition = new Vector3 (moveTextX, -37.0f, 0.0f);
		textRects.sizeDelta = new Vector2(fontWidth * maxLength, 36.0f * lines.Length + 36.0f);

		transform.GetComponent<LayoutElement>().minHeight = rcTrans.sizeDelta.y;
	}

	void SetAlpha(float alpha) {
		Color panelColor = GetComponent<Image> ().color;
		GetComponent<Image> ().color = new Color (panelColor.r, panelColor.g, panelColor.b, alpha);

		Color textColor = text.color;
		text.color = new Color (textColor.r, textColor.g, textColor.b, alpha);
	}

	public int GetMaxLength() {
		return maxLength;
	}

	public int GetLine() {
		return lineCount;
	}
}
