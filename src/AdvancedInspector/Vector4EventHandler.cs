using UnityEngine;

namespace AdvancedInspector
{
	/// <summary>
	/// Event handler for Vector4 delegate.
	/// </summary>
	/// <param name="sender">Field sender.</param>
	/// <param name="value">Value.</param>
	public delegate void Vector4EventHandler(object sender, Vector4 value);
}
