/*
 * Maps FONTTYPE and FONTCOLOR to fonts and colours by each enum's number, so the arrays must
 * follow enum order: GetColor(BROWN) reads colors[2].
 */
using UnityEngine;

//フォントを管理しているスクリプト
public class fontManager : MonoBehaviour {
	public enum FONTSIZE {
		SMALL = 0,
		MEDIUM,
		LARGE
	}
	public enum FONTTYPE {
		NORMAL = 0,
		BOLD
	}
	public enum FONTCOLOR {
		NOCHANGE = 0,
		WHITE,
		BROWN
	}
	public Font[] fonts;	//FONTTYPEの番号順
	public Color[] colors;	//FONTCOLORの番号順

	public Font GetFont (FONTTYPE type) {
		return fonts [(int)type];
	}

	public Color GetColor (FONTCOLOR color) {
		return colors [(int)color];
	}
}
