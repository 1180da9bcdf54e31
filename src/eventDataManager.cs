/*
 * Holds unseen events as "id_index" strings; isNew(8, 3) builds "8_3" and checks the list.
 */
using System.Collections.Generic;
using UnityEngine;

//イベントデータを管理しているスクリプト
public class eventDataManager : MonoBehaviour {
	public List<string> newEvents = new List<string> ();	//まだ見ていないイベント "客ID_番号"

	public bool isNew (int id, int index) {
		return newEvents.Contains (id + "_" + index);
	}
}
