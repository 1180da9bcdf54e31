/*
 * Shows XpRate as "x" plus the number, for example "x2", at Start and whenever setText is called.
 */
using UnityEngine;
using UnityEngine.UI;

//料理人の参加状況を管理するスクリプト
public class cookPointManager : MonoBehaviour {
	public Text rateText;	//partyPointにかけられている倍率

	void Start () {
		setText ();
	}

	public void setText () {
		rateText.text = "x" + gameManager.XpRate;
	}
}
