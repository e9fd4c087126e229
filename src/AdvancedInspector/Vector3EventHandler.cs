using UnityEngine;

namespace AdvancedInspector
{
	/// <summary>
	/// Event handler for Vector3 delegate.
	/// </summary>
	/// <param name="sender">Field sender.</param>
	/// <param name="value">Value.</param>
	public delegate void Vector3EventHandler(object sender, Vector3 value);
}
