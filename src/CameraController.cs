using UnityEngine;

/// <summary>
/// Moves the room camera around a target: at once, by a pan over time, or circling it.
/// </summary>
public class CameraController : MonoBehaviour
{
	/// <summary>
	/// デリゲート void
	/// </summary>
	public delegate void onComplete();

	private enum ModeType
	{
		Stay,
		Pan,
		Auto,
	}

	private ModeType Mode;
	private GameObject Target;
	private Vector3 Rotation;
	private float Distance;
	private float Height;

	private Vector3 PanFromPosition;
	private float PanTime;
	private float PanElapsed;
	private onComplete PanCallback;
	private float AutoSpeed;

	/// <summary>
	/// Puts the camera at once distance away from the point height above target, turned by the
	/// Euler rotation, looking at that point.
	/// </summary>
	public void SetRotationDistanceZoomMode(GameObject target, Vector3 rotation, float fieldOfView, float distance, float height)
	{
		SetTarget(target, rotation, fieldOfView, distance, height);
		Mode = ModeType.Stay;
		transform.position = GoalPosition();
		transform.LookAt(LookPoint());
	}

	/// <summary>
	/// Moves from the current pose to the pose above over time seconds, then calls back once.
	/// </summary>
	public void SetPanMode(GameObject target, Vector3 rotation, float fieldOfView, float distance, float height, float time, onComplete callback)
	{
		SetTarget(target, rotation, fieldOfView, distance, height);
		PanFromPosition = transform.position;
		PanTime = time;
		PanElapsed = 0.0f;
		PanCallback = callback;
		Mode = ModeType.Pan;
	}

	/// <summary>
	/// Keeps circling the last point, speed degrees a second.
	/// </summary>
	public void SetRotationAutoMode(float speed)
	{
		AutoSpeed = speed;
		Mode = ModeType.Auto;
	}

	private void SetTarget(GameObject target, Vector3 rotation, float fieldOfView, float distance, float height)
	{
		Target = target;
		Rotation = rotation;
		Distance = distance;
		Height = height;
		GetComponent<Camera>().fieldOfView = fieldOfView;
	}

	private Vector3 LookPoint()
	{
		return Target.transform.position + Vector3.up * Height;
	}

	private Vector3 GoalPosition()
	{
		return LookPoint() + Quaternion.Euler(Rotation) * Vector3.forward * Distance;
	}

	void Update()
	{
		if (Target == null)
		{
			return;
		}
		switch (Mode)
		{
			case ModeType.Pan:
				PanElapsed += Time.deltaTime;
				float rate = PanTime <= 0.0f ? 1.0f : Mathf.Clamp01(PanElapsed / PanTime);
				// Eases in and out, so the camera starts and lands softly.
				float smooth = rate * rate * (3.0f - 2.0f * rate);
				transform.position = Vector3.Lerp(PanFromPosition, GoalPosition(), smooth);
				transform.LookAt(LookPoint());
				if (rate >= 1.0f)
				{
					Mode = ModeType.Stay;
					PanCallback();
				}
				break;
			case ModeType.Auto:
				Rotation.y += AutoSpeed * Time.deltaTime;
				transform.position = GoalPosition();
				transform.LookAt(LookPoint());
				break;
		}
	}
}
