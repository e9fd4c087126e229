using UnityEngine;

namespace AdvancedInspector
{
	/// <summary>
	/// Event handler for Vector2 delegate.
	/// </summary>
	/// <param name="sender">Field sender.</param>
	/// <param name="value">Value.</param>
	public delegate void Vector2EventHandler(object sender, Vector2 value);
}
