/// <summary>
/// The menu's current screen or overlay; None is what an unset StaticVariables.enum_MenuState
/// holds.
/// </summary>
public enum e_MenuState
{
	None,
	Menu,
	Settings,
	Store,
	CarSelection,
	LevelSelection,
	LevelWin,
	LevelFail
}
