using UnityEngine;

[System.Serializable]
public class WheelColliderSync : MonoBehaviour
{
	public GameObject TyreWheelColliderGameObject;

	WheelCollider TyreWheelCollider;
	public virtual void Start()
	{
		TyreWheelCollider = TyreWheelColliderGameObject.GetComponent<WheelCollider>();
	}
	
	public virtual void  Update()
	{
		// Converts rpm into degrees for this frame. For example, 30 rpm gives 180 degrees per
		// second, scaled by deltaTime.
		transform.Rotate(((TyreWheelCollider.rpm / 60) * 360) * Time.deltaTime, 0, 0);
		// Places the mesh where the wheel collider puts the wheel, so it follows the suspension's travel.
		Vector3 position;
		Quaternion rotation;
		TyreWheelCollider.GetWorldPose(out position, out rotation);
		transform.position = position;
	}
}
