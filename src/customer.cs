/*
 * A customer that deactivates its own object when the Bye message reaches it.
 */
using UnityEngine;

//おかねを置いていく客のスクリプト
public class customer : MonoBehaviour {

	//おかねを回収されたら帰る
	void Bye () {
		gameObject.SetActive (false);
	}
}
