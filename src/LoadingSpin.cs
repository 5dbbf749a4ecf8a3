/*
 * Spins its object by rotationDirection degrees per second and, one scaled second after Start,
 * loads the "GamePlay Waypoint" scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingSpin : MonoBehaviour {
	public Vector3 rotationDirection;

	IEnumerator Start () {
		yield return new WaitForSeconds(1.0f);
		print("going to GamePlay");
		Application.LoadLevel("GamePlay Waypoint");
	}

	void Update () {
		
		transform.Rotate(rotationDirection * Time.deltaTime);
	}
}
