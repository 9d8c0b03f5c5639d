using UnityEngine;

/// <summary>
/// Sets up a match in the play scene from the prefabs GamePlayR handed to the managers.
/// </summary>
public class GameManagerR
{
	public void StartGame()
	{
		GameR.SetGameState(GameState.PLAY);
		GameObject map = Object.Instantiate(GameR.mapManager.maps[GameR.mapManager.curMapIndex - 1]);
		map.SetActive(true);

		// SniperAnim tells the guns apart by the object's name, so the clone keeps its prefab's name.
		GameObject prefab = GameR.weaponManager.prefabs[PlayerRManager.player.curSelectedGun];
		GameObject gun = Object.Instantiate(prefab);
		gun.name = prefab.name;
		gun.transform.parent = GamePlayR.arm.transform;
		gun.transform.localPosition = Vector3.zero;
		gun.SetActive(true);
		gun.SendMessage("draw");
	}

	public void SetPlayerPosition()
	{
		GameObject.FindGameObjectWithTag("Player").transform.position = GameR.mapManager.startPoints[GameR.mapManager.curMapIndex - 1];
	}
}
