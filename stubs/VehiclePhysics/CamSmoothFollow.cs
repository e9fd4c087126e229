// Stand-in for the vehicle physics plug-in's CamSmoothFollow camera script, plain: after each
// frame it moves with its target, easing its offset from it toward a point behind and above the
// target's heading, and looks at the target. The offset starts from where the camera is when enabled.
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 8f;
	public float height = 3f;
	public float damping = 4f;

	Vector3 offset;
	bool hasOffset;

	void OnEnable() { hasOffset = false; }

	void LateUpdate()
	{
		if (target == null) return;
		if (!hasOffset) { offset = transform.position - target.position; hasOffset = true; }
		Vector3 back = target.forward;
		back.y = 0f;
		back = back.sqrMagnitude > 0f ? back.normalized : Vector3.forward;
		offset = Vector3.Lerp(offset, Vector3.up * height - back * distance, damping * Time.deltaTime);
		transform.position = target.position + offset;
		Vector3 look = target.position - transform.position;
		if (look.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(look);
	}
}
