/*
 * Collects payment from a customer when tapped. The tap is ignored while any of the listed windows
 * exist or gameManager.windowOpen is nonzero. Otherwise the parent gets a Bye message, a coin
 * sound plays and the tutorial is told of the tap.
 */
using UnityEngine;

//おかねを回収するスクリプト
public class pay : MonoBehaviour {
		
	void Start () {
		tutorialManager.isEatWeight = true;		
	}
	
	void Update () {
	
	}

	public void OnMouseDown() {
		if(GameObject.Find("SnsWindow(Clone)") != null) {
			return;
		}
		if(GameObject.Find("AdPopWindow") != null) {
			return;
		}
		if (GameObject.Find ("ReviewWindow(Clone)") != null) {
			return;
		}
		if(GameObject.Find("EventManager(Clone)") != null) {
			return;
		}

		if (gameManager.windowOpen != 0) {
			return;
		}

		this.transform.parent.gameObject.SendMessage ("Bye");

		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.COIN);

		//チュートリアルでTAPしたときの関数
		GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
	}
}
