// Stand-in for the NGUI plug-in's UIButton: plain, its colours and the onClick list, run when the
// button's object gets the OnClick message (other components on the object get it as well).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour {
	Color mDefaultColor = Color.white;

	/// <summary>The normal colour; setting it tints the widget on the button's object, as NGUI does.</summary>
	public Color defaultColor {
		get { return mDefaultColor; }
		set {
			mDefaultColor = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) widget.color = value;
		}
	}
	public Color hover = Color.white;
	public Color pressed = Color.white;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		EventDelegate.Execute(onClick);
	}
}
