// Stand-in for the NGUI plug-in's NGUITools: plain, the two helpers the game calls.
using UnityEngine;

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		if (go != null) go.SetActive(state);
	}

	/// <summary>A copy of the prefab placed under the parent: zero position, no rotation, unit scale, the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}
