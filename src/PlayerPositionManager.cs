using UnityEngine;

/// <summary>
/// The level being played, kept as "SelectedTask", the pref that the gameplay reads its level from.
/// </summary>
public class PlayerPositionManager {

	public static int currentLevel {
		get { return PlayerPrefs.GetInt ("SelectedTask"); }
		set { PlayerPrefs.SetInt ("SelectedTask", value); }
	}
}
