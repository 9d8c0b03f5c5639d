/*
 * Shows an exit dialog and handles its buttons by the clicked object's name. ShowExit saves the
 * current state before switching to EXIT so that Close can restore it.
 */
using UnityEngine;

public class ExitFps1 : MonoBehaviour {

	public static ExitFps1 exitScript;
	public GameObject exitFps1;
	GameState preState;
	// Use this for initialization
	void Start (){
		exitScript=this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClick()
	{
		string name=UIButton.current.gameObject.name;
		Debug.Log(name);
		switch(name)
		{
		case "Exit":
			Application.Quit();
			break;
		case "Rate":
			U3dCallAndroid.rateGame();
			break;
		case "Close":
			exitFps1.SetActive(false);
			GameR.SetGameState(preState);
			break;
		}
		// The click sound plays for every button, including names that match no case.
		GameSoundResR.gameSoundRes.ButtonClick();
	}

	public void ShowExit()
	{
		preState=GameR.gameState;
		GameR.gameState=GameState.EXIT;
		exitFps1.SetActive(true);
	}
}
