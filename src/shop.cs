/*
 * Sets up the shop screen. At Awake the MrN.isNeedADMove flag picks the background sprite and
 * shows or hides two objects. Two buttons each play a sound and open a URL supplied by
 * gameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class shop : MonoBehaviour {

	public Image ShopBGSP;

	public GameObject ShopQFS;
	public GameObject ShopADMove; //圆形物体

	public Sprite[] newsp;

	void Awake()
	{
		if (MrN.isNeedADMove) {
			// newsp needs at least two entries: index 1 is used when the flag is set and index 0
			// otherwise.
			ShopBGSP.sprite = newsp [1];
			ShopADMove.SetActive (true);
			ShopQFS.SetActive (true);
		} else {
			ShopBGSP.sprite = newsp [0];
			ShopADMove.SetActive (false);
			ShopQFS.SetActive (false);
		}

	}

	//OpenURLタップしたときに呼び出す関数
	public void TapTOSButton() {

		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);

		Application.OpenURL (scriptManager.gameManagerScript.GetTosUrl ());
	}
	//OpenURLタップしたときに呼び出す関数
	public void TapSctButton() {

		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);

		Application.OpenURL (scriptManager.gameManagerScript.GetSctUrl ());
	}
}
