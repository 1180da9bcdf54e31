/*
 * Holds unseen customer ids; isNew is a membership test, so 5 in {5} is true.
 */
using UnityEngine;

//現在の客状態を管理しているスクリプト
public class customerManager : MonoBehaviour {
	public int[] newCustomerIds = new int[0];	//まだ見ていない客のID

	public bool isNew (int id) {
		return System.Array.IndexOf (newCustomerIds, id) >= 0;
	}
}
