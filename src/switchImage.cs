/*
 * SetOffImage swaps the sibling Image's sprite to offImage; nothing here switches it back.
 */
using UnityEngine;
using UnityEngine.UI;

//オンオフで画像を切り替えるボタン
public class switchImage : MonoBehaviour {
	public Sprite offImage;

	public void SetOffImage () {
		GetComponent<Image> ().sprite = offImage;
	}
}
