/*
 * Completes the level when an object with the configured tag touches this one, by a solid
 * collision or a trigger overlap; both routes call the GameManager found at Start, and other tags
 * are ignored.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour {
	private GameManager mGameManager;
	public string Tag;

	// Use this for initialization
	void Start () {
		mGameManager = FindObjectOfType<GameManager>();
	}
	
	
	void OnCollisionEnter(Collision col){
	
		if(col.gameObject.CompareTag(Tag)){
			Debug.Log("inside the CollsionEnter" + col.gameObject.name);
			mGameManager.levelComplete();
			
		}else{
			return;
		}
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.CompareTag(Tag)){
			Debug.Log("inside the triggerEnter" + col.gameObject.name);
			mGameManager.levelComplete();

		}else{
			
			return;
		}
	}
}
