/// <summary>
/// The current selection screen; an unset StaticVariables.mCurrentScene reads as CarSelection.
/// </summary>
public enum e_SCENE_STATE
{
	CarSelection,
	LevelSelection
}
