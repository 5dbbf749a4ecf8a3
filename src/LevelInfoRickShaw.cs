using UnityEngine;

/// <summary>
/// One level of the gameplay: where the vehicle starts, its texts, which targets it has, its time
/// and which cargo the vehicle carries.
/// </summary>
[System.Serializable]
public class LevelInfoRickShaw
{
	public GameObject RickShawPosition;
	public string LevelHelpText;
	public string ObjectiveText;
	public bool isObjectCollection;
	public bool isPhotoCaptured;
	public bool isCheckpoint;
	public float LTime;
	public int selectedAssetsIndex;
}
