/*
 * Data asset for UI text: named sheets, each a list of rows pairing an ID with JPN and CN strings.
 */
using System.Collections.Generic;
using UnityEngine;

//ローカライズ文言のデータ (Resources/Data/localizeText)
public class Entity_LocalizeUI : ScriptableObject {
	public List<Sheet> sheets = new List<Sheet> ();

	[System.Serializable]
	public class Sheet {
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}

	[System.Serializable]
	public class Param {
		public string ID;
		public string JPN;
		public string CN;
	}
}
