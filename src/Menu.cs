/// <summary>
/// Lists the two menus an EnvironmentManager can be showing.
/// </summary>
public enum Menu {
	MainMenu, InGame
}
