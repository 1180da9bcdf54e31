/*
 * Sets the Text component on this object to the given string.
 */
using UnityEngine;
using UnityEngine.UI;

//「翌日」という文言を描画するためのスクリプト
public class nextDayText : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void SetText(string txt) {
		GetComponent<Text> ().text = txt;
	}
}
