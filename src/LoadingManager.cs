/*
 * Loads LevelName in the background with activation held, showing progress on a slider until
 * Update releases it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadingManager : MonoBehaviour {
	public string LevelName;
	public Slider loadingSlider;

	float num;
	AsyncOperation asyncOper;
	// Use this for initialization
	void Start () {

		startLoading ();
	}

	public void startLoading(){
		StartCoroutine (load ());
	}

	IEnumerator load(){
		asyncOper = Application.LoadLevelAsync( LevelName );
		asyncOper.allowSceneActivation = false;
		yield return asyncOper;
	}

	public void ActivateScene(){
		asyncOper.allowSceneActivation = true;
	}
	// Update is called once per frame
	void Update () {

		loadingSlider.value = asyncOper.progress;
		// With activation held, Unity stops progress at 0.9, so passing this threshold is what
		// lets the scene switch.
		if (asyncOper.progress > 0.8f)
			ActivateScene ();
	}
}
