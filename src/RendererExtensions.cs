using UnityEngine;

/// <summary>
/// renderer.IsVisibleFrom(camera): whether the renderer's object is in the camera's view, i.e. in
/// front of it, within its far clip plane and inside its field of view.
/// </summary>
public static class RendererExtensions {

	public static bool IsVisibleFrom(this Renderer renderer, Camera camera) {
		Vector3 point = camera.WorldToViewportPoint(renderer.transform.position);
		return point.z > 0 && point.z <= camera.farClipPlane
			&& point.x >= 0 && point.x <= 1 && point.y >= 0 && point.y <= 1;
	}
}
