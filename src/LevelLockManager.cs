/*
 * Builds the level select screen from nine unlock flags saved in PlayerPrefs, disabling the button
 * of each locked level and removing the first child of each unlocked one. Picking a level stores
 * its number in the shared level index and loads the loading scene, and two buttons page the list
 * by moving a scrollbar.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour {
	public Scrollbar viewSlider;
	public float slideValue;
	int levelTwo;
	int levelThere;
	int levelFour;
	int levelFive;
	int levelSix;
	int levelSeven;
	int levelEight;
	int levelNine;
	int levelTen;

	public GameObject[] buttons;


	/// <summary>
	/// Slot i holds the flag for level i+2 and drives buttons[i], so buttons needs at least nine
	/// entries.
	/// </summary>
	int [] levelLocks = new int[9];


	void Awake () {

		levelTwo = PlayerPrefs.GetInt("levelTwo");
		levelThere = PlayerPrefs.GetInt("levelThere");
		levelFour = PlayerPrefs.GetInt("levelFour");
		levelFive = PlayerPrefs.GetInt("levelFive");
		levelSix = PlayerPrefs.GetInt("levelSix");
		levelSeven = PlayerPrefs.GetInt("levelSeven");
		levelEight = PlayerPrefs.GetInt("levelEight");
		levelNine = PlayerPrefs.GetInt("levelNine");
		levelTen = PlayerPrefs.GetInt("levelTen");
	
	}

	// Use this for initialization
	void Start () {

	
		levelLocks[0] = levelTwo;
		levelLocks[1] = levelThere;
		levelLocks[2] = levelFour;
		levelLocks[3] = levelFive;
		levelLocks[4] = levelSix;
		levelLocks[5] = levelSeven;
		levelLocks[6] = levelEight;
		levelLocks[7] = levelNine;
		levelLocks[8] = levelTen;
		
		lockUnlock ();
	
	}


	void lockUnlock(){
		for (int i=0; i < levelLocks.Length; i++) {
			
			int num = levelLocks[i];
			
			// A key that was never set reads as 0, so that level stays locked.
			if(num == 0)
			{
				Debug.Log("value of num is now  "+num);
				buttons[i].transform.GetComponent<Button>().interactable = false;
			}	
			else
			{
				Destroy(buttons[i].transform.GetChild(0).gameObject);
			}
		}
	}
	
	public void startLevel(int levelNumber){
		PlayerPositionManager.currentLevel = levelNumber;
		Application.LoadLevel("loading");
		}
	
	public void backToMain(){
		Application.LoadLevel("startMenu");
		}
	 public void moveLeft()
	{
		viewSlider.value += slideValue;
	}
	
	public void moveRight()
	{
		viewSlider.value -= slideValue;
	}

}
