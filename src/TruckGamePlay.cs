/*
 * Runs one gameplay scene. On Start it reads the chosen level, vehicle and mode from PlayerPrefs,
 * keeps only that level object and that vehicle, places the vehicle, and shows the level's
 * objective targets. InitLevels must set SelectedLevelInfo before InitRickShaw and
 * initRickShawAssets read it, and the vehicle must exist before the camera selector receives it.
 * UI buttons call the other public methods, which forward input to the vehicle by message, toggle
 * panels and time scale, and load scenes. On completion the star rating, coins and level unlock
 * pointer are computed and saved to PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TruckGamePlay : MonoBehaviour
{

	/// <summary>
	/// True means the next ShowLights call turns the lights on.
	/// </summary>
	public bool SirenFlage = true;

	/// <summary>
	/// Level objects indexed by LevelNo, in parallel with Levels; ManageLevels destroys every one
	/// except the selected entry.
	/// </summary>
	public GameObject[] TLevels;

	public int LevelNo;

	public int coins;

	/// <summary>
	/// Local copy of the saved "lockFrom" unlock pointer, loaded and possibly advanced in
	/// FinalGameComplete and written back by NextClick.
	/// </summary>
	private int lockFrom;

	/// <summary>
	/// Vehicles indexed by the saved "SelectedBus" value; InitRickShaw keeps the matching one and
	/// destroys the others, clearing their slots.
	/// </summary>
	public GameObject[] RickShaws;

	public GameObject SelectedRickShaw;

	public LevelInfoRickShaw[] Levels;

	public LevelInfoRickShaw SelectedLevelInfo;

	public GameObject GameCompleteController;

	public GameObject GameOverController;

	public Text ObjectiveText;

	public Text MainObjectiveText;

	public GameObject PausedController;

	public GameObject BustedController;

	public GameObject OutOfFuelController;

	public GameObject TimesUpController;

	public bool isRickShawDriveModeEnabled;

	public GameObject BlackOut;

	public AudioListener aListener;

	public SoundController GameSounds;

	public GameObject loading;

	public bool isArrowControll;

	public GameObject ArrowIcon;

	public GameObject SteeringIcon;

	public GameObject Arrow;

	public GameObject Steering;

	/// <summary>
	/// Set to the number of pieces in the selected asset group; currenttarget starts at this value
	/// and ResetTarget counts it down.
	/// </summary>
	public int maxtarget;

	public int currenttarget;

	public Text TargetText;

	public int earnedCoinCount;

	public int addnum;

	public Text EarnedCoinText;

	private GameObject SelectedAssets;

	public GameObject targetController;

	public GameObject[] assetsIcon;

	public GameObject fLevelTCollider;

	public GameObject gameCompleteStars;

	public GameObject TimeObj;

	public GameObject GameDriveControlls;

	public GameObject cameraSelection;

	public GameObject AutoPassenger;

	/// <summary>
	/// After InitRickShaw this is false for vehicle index 0 and true for any other index; it picks
	/// the star rule and decides whether the target counter is hidden.
	/// </summary>
	public bool isCargoAuto;

	public bool isFreeMode;

	public GameObject timerControler;

	public GameObject pakingController;

	public GameObject HelpTextController;

	public GameObject ObjectTarget;

	public GameObject PhotoTarget;

	public GameObject CheckPointTarget;

	public GameObject flash;

	public GameObject RateUs;

	/// <summary>
	/// InitFreeModeRickShaw picks one of the first ten entries at random, so at least ten spawn
	/// points are needed.
	/// </summary>
	public GameObject[] FreePositions;

	public GameObject help;

	public int some;

	public GameObject SoundOnOff;

	public int Count;

	public GameObject SoundImage;

	/// <summary>
	/// Stars earned this run, set by MangingStars and read by FinalGameComplete to decide how many
	/// star icons to light.
	/// </summary>
	public int newStar;

	public virtual void  Start()
	{
		flash.SetActive(false);
		help.SetActive(false);
		// "SelectedTask" holds the level index, which selects both the TLevels object and the
		// Levels data.
		LevelNo = PlayerPrefs.GetInt("SelectedTask");
		Debug.Log("Selected task" + LevelNo);
		if (PlayerPrefs.GetInt("FreeMode") == 1)
		{
			isFreeMode = true;
		}else
		{
			isFreeMode = false;
		}
		earnedCoinCount = 0;
		loading.SetActive(false);
		// Provisional value: InitRickShaw later sets isCargoAuto from the vehicle index, and the
		// setup steps after it read that value.
		if (PlayerPrefs.GetInt("SelectedBus") == 1)
		{
			isCargoAuto = true;
		}
		else
		{
			isCargoAuto = false;
		}
		// Both control sets start hidden, and the first ControllSwitch call turns on the steering
		// controls.
		isArrowControll = true;
		Arrow.SetActive(false);
		Steering.SetActive(false);
		ArrowIcon.SetActive(true);
		SteeringIcon.SetActive(false);
		if (targetController)
		{
			targetController.SetActive(false);
		}
		if (fLevelTCollider)
		{
			fLevelTCollider.SetActive(false);
			// The level-0 collider is active only on the first level.
			if (LevelNo == 0)
			{
				fLevelTCollider.SetActive(true);
			}
		}
		InitValues();
		HelpTextController.SetActive(true);
		Debug.Log("Rickshaw Selected befor int" + PlayerPrefs.GetInt("SelectedBus"));
		if (isFreeMode)
		{
			Debug.Log("Free Mode");
			// In free mode InitRickShaw keeps and flags the vehicle without placing it, then
			// InitFreeModeRickShaw moves it to a random spawn point.
			InitRickShaw();
			InitFreeModeRickShaw();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}
		else
		{
			// Level data comes first because InitRickShaw reads SelectedLevelInfo.RickShawPosition
			// to place the vehicle outside free mode.
			InitLevels();
			InitRickShaw();
			initRickShawAssets();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}
		// Runs after vehicle setup because it sends SelectedRickShaw's transform to the camera
		// selector.
		InitCameraSel();
		// The help panel is scheduled 10 seconds in until CameraSwitch stores a nonzero
		// "firsttimeHelp".
		if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
		{
			Invoke("inithelp", 10f);
		}
		SetRain();
	}

	public virtual void  SetRain()
	{
		if (PlayerPrefs.GetInt("SelectedEnv") == 1)
		{
			Debug.Log("Rain Going to Set");
		}else
		{
			Debug.Log("Rain not set because of envionment");
		}
	}

	public virtual void  inithelp()
	{
		help.SetActive(true);
	}

	/// <summary>
	/// Awake runs before Start, so all three target types are hidden before InitLevels turns on
	/// only the ones the level flags request.
	/// </summary>
	public virtual void  Awake()
	{
		InitJeep();
	}

	public virtual void  InitJeep()
	{
		ObjectTarget.SetActive(false);
		PhotoTarget.SetActive(false);
		CheckPointTarget.SetActive(false);
	}

	public virtual void  InitFreeModeRickShaw()
	{
		int i = 0;
		while (i < RickShaws.Length)
		{
			int sel = PlayerPrefs.GetInt("SelectedBus");
			Debug.Log("selected bus from share prefrences" + PlayerPrefs.GetInt("SelectedBus"));
			if (i == sel)
			{
				RickShaws[i].SetActive(true);
				SelectedRickShaw = RickShaws[i];
				// Random.Range with int bounds excludes the upper value, so n ranges from 0 to 9.
				int n = UnityEngine.Random.Range(0, 10);
				SelectedRickShaw.transform.position = FreePositions[n].transform.position;
				SelectedRickShaw.transform.rotation = FreePositions[n].transform.rotation;
				// For vehicle index 0, the first three children of the vehicle are hidden.
				if (!isCargoAuto)
				{
					for (int  k= 0; k < 3; k++)
					{
						AutoPassenger = SelectedRickShaw.transform.GetChild(k).gameObject;
						AutoPassenger.SetActive(false);
					}
				}
			}
			else
			{
				UnityEngine.Object.Destroy(RickShaws[i]);
				RickShaws[i] = null;
			}
			i++;
		}
	}

	public virtual void  InitCameraSel()
	{
		cameraSelection.SendMessage("SelectedCamera", SelectedRickShaw.transform);
	}

	/// <summary>
	/// Input buttons reach the vehicle by method name through SendMessage, so the vehicle's scripts
	/// must define ToggleGear, RaceDidPressed and RaceDidUnPressed.
	/// </summary>
	public virtual void  TgleGear()
	{
		SelectedRickShaw.SendMessage("ToggleGear");
	}

	public virtual void  RacePressed()
	{
		SelectedRickShaw.SendMessage("RaceDidPressed");
	}

	public virtual void  RaceUnPressed()
	{
		SelectedRickShaw.SendMessage("RaceDidUnPressed");
	}

	/// <summary>
	/// Only dismisses the first-time help and stores a nonzero "firsttimeHelp", so Start no longer
	/// schedules the help panel.
	/// </summary>
	public virtual void  CameraSwitch()
	{
		if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
		{
			help.SetActive(false);
			PlayerPrefs.SetInt("firsttimeHelp", 11);
		}
	}

	/// <summary>
	/// Switches between arrow and steering controls. The icon shown is always the mode not in use:
	/// while arrows are active, the steering icon is shown.
	/// </summary>
	public virtual void  ControllSwitch()
	{
		if (!isArrowControll)
		{
			Arrow.SetActive(true);
			Steering.SetActive(false);
			ArrowIcon.SetActive(false);
			SteeringIcon.SetActive(true);
			isArrowControll = true;
		}
		else
		{
			Arrow.SetActive(false);
			Steering.SetActive(true);
			ArrowIcon.SetActive(true);
			SteeringIcon.SetActive(false);
			isArrowControll = false;
		}
	}

	/// <summary>
	/// Under the vehicle's first child, only the asset group whose index equals the level's
	/// selectedAssetsIndex is shown, along with the assetsIcon entry at that index, so assetsIcon
	/// needs as many entries as there are groups.
	/// </summary>
	public virtual void  initRickShawAssets()
	{
		GameObject child = SelectedRickShaw.transform.GetChild(0).gameObject;
		int i = 0;
		while (i < child.transform.GetChildCount())
		{
			if (i == SelectedLevelInfo.selectedAssetsIndex)
			{
				child.transform.GetChild(i).gameObject.SetActive(true);
				SelectedAssets = child.transform.GetChild(i).gameObject;
				assetsIcon[i].SetActive(true);
			}
			else
			{
				child.transform.GetChild(i).gameObject.SetActive(false);
				assetsIcon[i].SetActive(false);
			}
			i++;
		}
		// If no group index matched, SelectedAssets stays unset and the counter is left untouched.
		if (SelectedAssets)
		{
		   // For example, a group with 4 pieces shows "4 / 4".
		   maxtarget = SelectedAssets.transform.GetChildCount();
		   currenttarget = maxtarget;
		   TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
		}
		// For vehicle index 0, the target counter stays hidden.
		if (!isCargoAuto)
		{
			targetController.SetActive(false);
		}
	}

	/// <summary>
	/// Each call removes one remaining target. For example, "4 / 4" becomes "3 / 4"; when the count
	/// reaches 0 the text shows "0 / 4" and GameOver runs.
	/// </summary>
	public virtual void  ResetTarget()
	{
		currenttarget--;
		if (currenttarget > 0)
		{
			TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
		}else
		{
			TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
			GameOver();
		}
	}

	public virtual void  SelectingVehicle(int index)
	{
	}

	public virtual void  InitRickShaw()
	{
		int i = 0;
		while (i < RickShaws.Length)
		{
			int sel = PlayerPrefs.GetInt("SelectedBus");
			Debug.Log("Rickshaw selected from share pref" + PlayerPrefs.GetInt("SelectedBus"));
			// Vehicle index 0 clears isCargoAuto and any other index sets it, replacing the value
			// Start read.
			if (i == sel)
			{
				if (i == 0)
				{
					isCargoAuto = false;
				}
				else
				{
					isCargoAuto = true;
				}
				RickShaws[i].SetActive(true);
				SelectedRickShaw = RickShaws[i];
				// In free mode, placement is left to InitFreeModeRickShaw.
				if (!isFreeMode)
				{
					SelectedRickShaw.transform.position = SelectedLevelInfo.RickShawPosition.transform.position;
					SelectedRickShaw.transform.rotation = SelectedLevelInfo.RickShawPosition.transform.rotation;
				}
			}
			else
			{
				// Destroy removes the object at the end of the frame, while the array slot is
				// cleared straight away.
				UnityEngine.Object.Destroy(RickShaws[i]);
				RickShaws[i] = null;
			}
			i++;
		}
	}

	public virtual void  DisSelectingVehicle()
	{
		InvokeRepeating("Stoppingehicle", 0.1f, 0.1f);
	}

	public virtual void  Stoppingehicle()
	{
	}

	/// <summary>
	/// Hides every result and pause panel and leaves drive mode off when the level starts.
	/// </summary>
	public virtual void  InitValues()
	{
		TimesUpController.SetActive(false);
		OutOfFuelController.SetActive(false);
		GameOverController.SetActive(false);
		GameCompleteController.SetActive(false);
		PausedController.SetActive(false);
		isRickShawDriveModeEnabled = false;
	}

	/// <summary>
	/// Keeps only TLevels[LevelNo]; an index past the end of the array leaves every level object
	/// destroyed.
	/// </summary>
	public virtual void  ManageLevels()
	{
		int i = 0;
		while (i < TLevels.Length)
		{
			if (i == LevelNo)
			{
				TLevels[i].SetActive(true);
			}else
			{
				UnityEngine.Object.Destroy(TLevels[i]);
				TLevels[i] = null;
			}
			i++;
		}
	}

	public virtual void  InitLevels()
	{
		ManageLevels();
		if (!isFreeMode)
		{
			Debug.Log("level number is going to set is " + LevelNo);
			SelectedLevelInfo = Levels[LevelNo];
			ObjectiveText.text = SelectedLevelInfo.LevelHelpText;
			MainObjectiveText.text = SelectedLevelInfo.ObjectiveText;
			// Object-collection and checkpoint levels start their countdown 2 seconds after load
			// by sending the level's LTime to the target's first child; photo levels start no
			// timer here.
			if (SelectedLevelInfo.isObjectCollection)
			{
				ObjectTarget.SetActive(true);
				Debug.Log("check point flage is true");
				Invoke("StartObjectTargetTimer", 2f);
				Debug.Log("StartTimer");
			}
			if (SelectedLevelInfo.isPhotoCaptured)
			{
				Debug.Log("in photoTarget");
				PhotoTarget.SetActive(true);
			}
			if (SelectedLevelInfo.isCheckpoint)
			{
				Debug.Log("in isCheckpoint");
				CheckPointTarget.SetActive(true);
				Invoke("StartCheckPointTargetTimer", 2f);
			}
		}
	}

	public virtual void  StartCheckPointTargetTimer()
	{
		CheckPointTarget.transform.GetChild(0).gameObject.SendMessage("StartTimer", SelectedLevelInfo.LTime);
	}

	public virtual void  StartObjectTargetTimer()
	{
		ObjectTarget.transform.GetChild(0).gameObject.SendMessage("StartTimer", SelectedLevelInfo.LTime);
	}

	public virtual void  initPlayerPosition(GameObject player)
	{
		if (SelectedLevelInfo != null && player)
		{
		}
	}

	/// <summary>
	/// Completion runs in stages: the ad request goes out now, ShowGameComplete runs after 0.5 s
	/// and scores at once, and FinalGameComplete follows 0.5 s later, so newStar is set before the
	/// stars are lit.
	/// </summary>
	public virtual void  JeepGameCompleted()
	{
		GameObject.Find("AdsHandlerFromJSToC").SendMessage("showAds");
		Invoke("ShowGameComplete", 0.5f);
	}

	public virtual void  ShowGameComplete()
	{
		Invoke("FinalGameComplete", 0.5f);
		MangingStars();
	}

	public virtual void  MangingStars()
	{
		string s_Star = "Star" + LevelNo;
		// The cast happens before the division, so the ratio is not truncated. For example, 3 of 4
		// targets left gives 75, which earns 2 stars and 150 coins.
		float percent = (float) currenttarget / maxtarget * 100;
		Debug.Log("percent" + percent);
		int prevStar = PlayerPrefs.GetInt(s_Star);
		// Vehicle index 0 always earns 3 stars and 300 coins, however many targets are left.
		if (!isCargoAuto)
		{
			newStar = 3;
			earnedCoinCount = 300;
		}
		else if (percent == 100)
		{
			newStar = 3;
			earnedCoinCount = 200;
		}
		else if (percent >= 50 && percent < 100)
		{
			newStar = 2;
			earnedCoinCount = 150;
		}
		else if (percent > 0 && percent < 50)
		{
			newStar = 1;
			earnedCoinCount = 100;
		}
		EarnedCoinText.text = earnedCoinCount.ToString();
		// Earned coins are added to the running "BusTotalCoins" total on every completion.
		PlayerPrefs.SetInt("BusTotalCoins", earnedCoinCount + PlayerPrefs.GetInt("BusTotalCoins"));
		// A saved star rating only rises, so replaying a level with a worse result keeps the best
		// rating.
		if (prevStar < newStar)
		{
			PlayerPrefs.SetInt(s_Star, newStar);
		}
	}

	public virtual void  TuKhichMeriPhoto()
	{
		GameSounds.photoAudioSource.Play();
	}

	public virtual void  FinalGameComplete()
	{
		some = 1;
		lockFrom = PlayerPrefs.GetInt("lockFrom");
		Debug.Log("LevelNo " + LevelNo);
		// The unlock pointer advances by one only when the finished level is at or beyond it and
		// below 10. For example, finishing level 3 with lockFrom 3 stores 4, while replaying level
		// 1 changes nothing.
		if (lockFrom <= LevelNo && LevelNo < 10)
		{
			lockFrom++;
			PlayerPrefs.SetInt("lockFrom", lockFrom);
			// The rate prompt appears only alongside such an unlock, and only while "RateUs" is 0.
			if (LevelNo >= 0 && PlayerPrefs.GetInt("RateUs", 0) == 0)
			{
				RateUs.gameObject.SetActive(true);
			}
		}
		// Every completion also adds a flat 100 to "Coins", separately from BusTotalCoins.
		coins = PlayerPrefs.GetInt("Coins") + 100;
		PlayerPrefs.SetInt("Coins", coins);
		Debug.Log("lockFrom " + PlayerPrefs.GetInt("lockFrom"));
		GameCompleteController.SetActive(true);
		// All three star icons are cleared first, then the first newStar of them are shown.
		for (int i = 0; i < 3; i++)
		{
			gameCompleteStars.transform.GetChild(i).gameObject.SetActive(false);
		}
		for (int i = 0; i < newStar; i++)
		{
			gameCompleteStars.transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	public virtual void  RateUS_()
	{
		PlayerPrefs.SetInt("RateUs", 1);
		RateUs.gameObject.SetActive(false);
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	/// <summary>
	/// Storing 0 keeps the prompt eligible for the next unlock.
	/// </summary>
	public virtual void  Rate_No()
	{
		PlayerPrefs.SetInt("RateUs", 0);
		RateUs.gameObject.SetActive(false);
	}

	public virtual void  GameOver()
	{
		GameObject.Find("AdsHandlerFromJSToC").SendMessage("showAds");
		GameOverController.SetActive(true);
	}

	public virtual void  OutOfFuel()
	{
		OutOfFuelController.SetActive(true);
	}

	/// <summary>
	/// The panel appears at once, and the game freezes 2 seconds later through Somewait.
	/// </summary>
	public virtual void  TimesUp()
	{
		TimesUpController.SetActive(true);
		Invoke("Somewait", 2);
	}

	/// <summary>
	/// Time slows only 5 seconds after pausing; ResumedClick cancels that pending call so an early
	/// resume is not followed by a freeze.
	/// </summary>
	public virtual void  PausedClick()
	{
		GameObject.Find("AdsHandlerFromJSToC").SendMessage("showAds");
		PausedController.SetActive(true);
		Invoke("Somewait", 5f);
	}

	public virtual void  Somewait()
	{
		// The time scale is made tiny rather than zero, so physics and timers keep creeping
		// forward very slowly.
		Time.timeScale = 0.0001f;
	}

	public virtual void  ResumedClick()
	{
		CancelInvoke("Somewait");
		Time.timeScale = 1f;
		PausedController.SetActive(false);
	}

	/// <summary>
	/// The time scale is restored before loading because it carries over across scene loads.
	/// </summary>
	public virtual void  RestartClick()
	{
		loading.SetActive(true);
		Time.timeScale = 1f;
		Application.LoadLevel("GamePlay Waypoint");
	}

	public virtual void  NextClick()
	{
		loading.SetActive(true);
		Time.timeScale = 1f;
		LevelNo++;
		Debug.Log("Level number is " + LevelNo);
		// LevelNo is clamped to 14, so pressing Next after level 14 reloads level 14.
		if (LevelNo > 14)
		{
			LevelNo = 14;
		}
		// Writes back the lockFrom value read, and possibly advanced, in FinalGameComplete.
		PlayerPrefs.SetInt("lockFrom", lockFrom);
		PlayerPrefs.SetInt("SelectedTask", LevelNo);
		Application.LoadLevel("GamePlay Waypoint");
	}

	public virtual void  HomeClick()
	{
		GameObject.Find("AdsHandlerFromJSToC").SendMessage("showAds");
		Time.timeScale = 1f;
		loading.SetActive(true);
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Toggles child 3 of child 12 for vehicle 0, or of child 11 for other vehicles, so those
	/// vehicle hierarchies must keep that layout.
	/// </summary>
	public virtual void  ShowLights()
	{
		Debug.Log("in showLights");
		if (SirenFlage)
		{
			Debug.Log("child" + SelectedRickShaw.transform.GetChild(12).gameObject);
			if (PlayerPrefs.GetInt("SelectedBus") == 0)
			{
				SelectedRickShaw.transform.GetChild(12).transform.GetChild(3).gameObject.SetActive(true);
			}else
			{
				SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(true);
			}
			SirenFlage = false;
		}else
		{
			if (PlayerPrefs.GetInt("SelectedBus") == 0)
			{
				SelectedRickShaw.transform.GetChild(12).transform.GetChild(3).gameObject.SetActive(false);
			}else
			{
				SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(false);
			}
			SirenFlage = true;
		}
	}
}
