/*
 * Shows the pause, fail and complete menus, freezes or restores time around them, and moves
 * between scenes; nextLevel unlocks the following level in PlayerPrefs before advancing the shared
 * level index and loading the loading scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject pauseMenu;
	public GameObject levelFailedMenu;
	public GameObject levelCompleteMenu;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	private AudioSource mAudioSource;

	void Awake(){
		// Time scale is global and outlives a scene load, so it is reset here after a pause,
		// failure or completion froze it.
		Time.timeScale = 1;
		pauseMenu.SetActive(false);
		levelFailedMenu.SetActive(false);
		levelCompleteMenu.SetActive(false);
		mAudioSource = FindObjectOfType<AudioSource>();
	}
	
	public void pauseGame(){
		pauseMenu.SetActive(true);
		Time.timeScale = 0;
	}
	
	public void resumeGame(){
		pauseMenu.SetActive(false);
		Time.timeScale = 1;
	}
	
	public void restartGame(){
		Application.LoadLevel( Application.loadedLevel );
	}
	
	public void levelFailed(){
		levelFailedMenu.SetActive(true);
		mAudioSource.PlayOneShot( levelFailSound );
		Time.timeScale = 0;
	}
	
	public void levelComplete(){
		levelCompleteMenu.SetActive(true);
		mAudioSource.PlayOneShot( levelCompleteSound );
		Time.timeScale = 0;
	}
	
	void unlockLevels(int number){
		// Index n unlocks level n+2: nextLevel at index 0 sets "levelTwo" and moves the index to
		// 1. Values outside 0 to 8 unlock nothing.
		switch(number){
		case 0:
			PlayerPrefs.SetInt("levelTwo", 1);
			break;
		case 1:
			PlayerPrefs.SetInt("levelThere", 1);
			break;
		case 2:
			PlayerPrefs.SetInt("levelFour", 1);
			break;
		case 3:
			PlayerPrefs.SetInt("levelFive", 1);
			break;
		case 4:
			PlayerPrefs.SetInt("levelSix", 1);
			break;
		case 5:
			PlayerPrefs.SetInt("levelSeven", 1);
			break;
		case 6:
			PlayerPrefs.SetInt("levelEight", 1);
			break;
		case 7:
			PlayerPrefs.SetInt("levelNine", 1);
			break;
		case 8:
			PlayerPrefs.SetInt("levelTen", 1);
			break;
		}
	}
	
	public void nextLevel(){
		unlockLevels(PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel++;
		Time.timeScale = 1;
		Application.LoadLevel("loading");
	}
	
	public void backToMain(){
		Time.timeScale = 1;
		Application.LoadLevel("startMenu");
	}
	
}
