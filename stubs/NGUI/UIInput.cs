// Stand-in for the NGUI plug-in's UIInput: plain, the typed text (set by the start program's `type`).
using UnityEngine;

public class UIInput : MonoBehaviour {
	public string value = "";
}
