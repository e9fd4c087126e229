/*
 * Base class for themeable UI; its setTheme does nothing.
 */
using UnityEngine;

public class Theme : MonoBehaviour {

	public virtual void setTheme (Themes.Type theme)
	{
	}
}
