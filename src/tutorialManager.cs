/*
 * Counts tutorial steps: a tap adds one to step only while the static isEatWeight flag is set, and
 * clears the flag.
 */
using UnityEngine;

//チュートリアルを管理するスクリプト
public class tutorialManager : MonoBehaviour {
	public static bool isEatWeight;	//おかねのTAPを待っている
	public int step;

	//チュートリアルでTAPしたときの関数
	public void TapButton () {
		if (isEatWeight) {
			isEatWeight = false;
			step++;
			Debug.Log ("tutorial step " + step);
		}
	}
}
