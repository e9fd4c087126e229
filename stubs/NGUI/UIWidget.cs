// Stand-in for the NGUI plug-in's UIWidget, UILabel and UISprite: plain components holding what the
// game sets on them (colour, text, fill); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	float mFillAmount = 1f;

	/// <summary>Filled part of the sprite, 0..1.</summary>
	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
