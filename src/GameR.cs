/*
 * Static fields carry state that every scene reads: the game state, the sound and look settings,
 * the message templates and the managers. Awake caches the GameSoundResR on its own object each
 * time a GameR wakes. It builds the managers only while weaponManager is still null, so a GameR
 * made by loading the menu again reuses the existing managers and keeps the FLAG drawn the first
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's start, on the menu scene: the shared state, settings, texts and managers. The managers
/// are made once and outlive scene loads.
/// </summary>
public class GameR : MonoBehaviour {
	public static GameState gameState = GameState.NATURE;
	public static bool bSound = true;
	public static float sensitivityValue = 1f;
	public static float smoothSpeed = 0.35f;
	public static bool FLAG;
	public static bool IsFirstStart = true;
	public static AsyncOperation async;

	/// <summary>
	/// The values are templates: {0} and {1} are placeholders for formatting, and \\n leaves a
	/// backslash and an n in the text rather than a line break.
	/// </summary>
	public static Dictionary<string, string> CharDictionary = new Dictionary<string, string> {
		{"buySuccess", "Purchase successful: {0} coins spent"},
		{"noCoins", "Not enough coins"},
		{"congratulations", "Congratulations! You got 500 coins"},
		{"canunlocked", "{0} can be unlocked now"},
		{"unlocked", "{0} is locked: pass level 10 of its mode first"},
		{"UpgradeToDefense", "Upgrade to defense {0}\\nneeds {1} coins"},
		{"Getmedical", "You got {0} medical kits"},
		{"nextaward1", "Tomorrow: 200 coins"},
		{"nextaward2", "Tomorrow: 300 coins"},
		{"nextaward3", "Tomorrow: 400 coins"},
		{"nextaward4", "Tomorrow: 500 coins"},
		{"nextaward5", "Tomorrow: 600 coins"},
		{"nextaward6", "Tomorrow: 1000 coins"},
	};

	public static WeaponManagerR weaponManager;
	public static MapManagerR mapManager;
	public static PropManagerR propManager;
	public static ModeManagerR modeManager;
	public static GameManagerR gameManager;
	public static PurchaseR purchase;
	public static GameManagerInterface gameManagerInterface;
	public static GameSoundResR gameSoundRes;

	void Awake () {
		gameSoundRes = GetComponent<GameSoundResR>();
		if (weaponManager == null) {
			weaponManager = new WeaponManagerR();
			mapManager = new MapManagerR();
			propManager = new PropManagerR();
			modeManager = new ModeManagerR();
			gameManager = new GameManagerR();
			purchase = new PurchaseR();
			gameManagerInterface = new GameManagerInterface();
			// Random.Range on ints excludes its upper bound, so FLAG is a coin flip between 0 and
			// 1.
			FLAG = Random.Range(0, 2) == 0;
		}
	}

	public static void SetGameState (GameState state) {
		gameState = state;
	}
}
