// Stand-in for the NGUI plug-in's UIPopupList: plain, the options and the chosen value; choosing a
// different value runs the onChange list.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelectedItem;

	public string value {
		get { return mSelectedItem; }
		set {
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			EventDelegate.Execute(onChange);
		}
	}
}
