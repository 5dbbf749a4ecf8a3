/// <summary>
/// Kinds of destination point: a place to load dirt or a place to unload dirt.
/// </summary>
[System.Serializable]
public enum DestinationPointType
{
	ObjectiveTypeDirtLoad,
	ObjectiveTypeDirtUnload,
}
