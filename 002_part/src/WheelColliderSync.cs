using UnityEngine;

[System.Serializable]
public class WheelColliderSync : MonoBehaviour
{
	public GameObject TyreWheelColliderGameObject;

	WheelCollider TyreWheelCollider;
	public virtual void Start()
	{
		TyreWheelCollider = TyreWheelColliderGameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;
	}
	
	public virtual void  Update()
	{
		// Converts rpm into degrees for this frame. For example, 30 rpm gives 180 degrees per
		// second, scaled by deltaTime.
		transform.Rotate(((TyreWheelCollider.rpm / 60) * 360) * Time.deltaTime, 0, 0);
		// Places the mesh at the wheel collider's origin, moved down its up axis by the full
		// suspension distance.
		transform.position = (TyreWheelColliderGameObject.transform.position - (TyreWheelColliderGameObject.transform.up * TyreWheelCollider.suspensionDistance));
	}

	public virtual void Main()
	{
	}
}
