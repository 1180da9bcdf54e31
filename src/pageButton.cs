/*
 * Swaps a button image between the on sprite at OnOff[0] and the off sprite at OnOff[1], keeping
 * isOn in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class pageButton : MonoBehaviour {
	public bool isOn;
	public Sprite[] OnOff = new Sprite[2];

	void Start () {
		Image image = GetComponent<Image> ();
		// An off button keeps whatever sprite the Image starts with.
		if (isOn) {
			image.sprite = OnOff[0];
		}
	}
	
	void Update () {
	
	}

	public void OnClick() {
		Image image = GetComponent<Image> ();
		image.sprite = OnOff[0];
		isOn = true;
	}

	public void OffClick() {
		Image image = GetComponent<Image> ();
		image.sprite = OnOff[1];
		isOn = false;
	}
}
