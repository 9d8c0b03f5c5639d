/*
 * Sets the player's blood to 100 on Awake and caches five components from the object tagged
 * "Games" in statics for other scripts. Start then passes the weapon, map and decoy prefabs from
 * GameResR to the GameR managers and starts the game.
 */
using UnityEngine;

public class GamePlayR : MonoBehaviour {
	
	public static GameSoundResPlayR gameSoundResPlay;
	public static GameResR gameRes;
	public static MoveR move; 
	public static EffectsManagerR effectsManager;
	public static ArmR arm;
	
	private bool bStartGame;
	private bool bGame;
	
	void Awake()
	{
		
		PlayerRManager.player.blood = 100;
		
		gameSoundResPlay = GameObject.FindGameObjectWithTag("Games").GetComponent<GameSoundResPlayR>();
		gameRes = GameObject.FindGameObjectWithTag("Games").GetComponent<GameResR>();
		move = GameObject.FindGameObjectWithTag("Games").GetComponent<MoveR>();
		effectsManager = GameObject.FindGameObjectWithTag("Games").GetComponent<EffectsManagerR>();
		arm = GameObject.FindGameObjectWithTag("Games").GetComponent<ArmR>();
	}
	
	void Start () {
		// bGame starts false, so the managers are set up on the first Start; if weaponManager is
		// null, nothing is set up and StartGame is not called.
		if(GameR.weaponManager != null && !bGame)
		{
			GameR.weaponManager.SetWeaponsPref(gameRes.weapons);
			GameR.mapManager.setMapsRref(gameRes.maps);
			GameR.propManager.SetDecoyPref(gameRes.decoy);
			bGame = true;
			bStartGame = true;
		}

		// bStartGame is set only in the block above, so StartGame runs only after the managers
		// have their prefabs.
		if (bStartGame) {
			bStartGame=false;
			GameR.gameManager.StartGame();
		} 
		
	} 
		
	// Update is called once per frame
	void Update () { 
		
	} 
	
}
