/// <summary>
/// The screen or phase the game is in; GameR.gameState holds the current one.
/// </summary>
public enum GameState {
	NATURE, MENU, MAP, WEAPON, SHOP, DEFENSE, SET, LEVEL, PLAY, EXCHANGE, EXIT, SHOPCOINS
}
