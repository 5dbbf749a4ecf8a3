using UnityEngine;

/// <summary>
/// The gameplay camera follows the vehicle that it is given, from behind and above.
/// </summary>
public class CameraSelection : MonoBehaviour {

	public Vector3 offset = new Vector3 (0, 5, -10);
	Transform target;

	void SelectedCamera(Transform vehicle){
		target = vehicle;
	}

	void Update () {
		if (target) {
			transform.position = target.position + offset;
			transform.LookAt (target);
		}
	}
}
