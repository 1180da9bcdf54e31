/*
 * On the ShowShareWindow message, copies the SNS window template and places the copy under the
 * object named Canvas.
 */
using UnityEngine;

//SNS共有ウィンドウを開くスクリプト
public class shareWindow : MonoBehaviour {
	public GameObject snsWindowPrefab;

	void ShowShareWindow () {
		GameObject snsWindow = Instantiate (snsWindowPrefab) as GameObject;
		snsWindow.transform.SetParent (GameObject.Find ("Canvas").transform);
	}
}
