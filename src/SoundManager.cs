/*
 * Plays background music and one-shot effects. Start applies the saved settings from gameManager,
 * starting music when it is on, and isSe gates every effect.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public enum SE {
		BUTTON_OK = 0,
		COIN
	}
	public AudioSource bgmSource;
	public AudioSource seSource;
	public AudioClip[] seClips;	//SEの番号順

	private bool isSe = true;

	void Start () {
		//保存された設定を反映する
		if (scriptManager.gameManagerScript.GetIsBgm ()) {
			OnBGM ();
		}
		isSe = scriptManager.gameManagerScript.GetIsSe ();
	}

	public void PlaySE (SE se) {
		if (isSe) {
			// The SE value indexes seClips, so COIN (1) plays seClips[1].
			seSource.PlayOneShot (seClips [(int)se]);
		}
	}

	public void OnBGM () {
		bgmSource.Play ();
	}

	public void OffBGM () {
		bgmSource.Stop ();
	}

	public void OnSE () {
		isSe = true;
	}

	public void OffSE () {
		isSe = false;
	}
}
