/// <summary>
/// Names the top-level states, from splash and menus through the game to post-game and store
/// screens.
/// </summary>
public enum LantalinState
{
	Splash,
	Menu,
	Shop,
	Game,
	QuitConfirmation,
	LevelSelection,
	FreeTrialDisplay,
	RoomPackSelection,
	BoostSelection,
	PostGame,
	IAPStore
}
