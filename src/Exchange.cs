/*
 * Runs a code-redemption panel that puts the game in the EXCHANGE state and restores the previous
 * state when closed. The Exchange button starts a coroutine that sends the typed code, passing
 * this object and the name of ExchangeCodeHttpRet, which then reads static results from
 * GameManagerInterface. ShowExchange must run first so preState is set.
 */
using UnityEngine;


public class Exchange : MonoBehaviour {
	public GameObject exchangeObj;
	GameState preState;
	public UILabel input;
	public static Exchange exchangeScript;

	// Use this for initialization
	void  Start ()
	{
		exchangeObj.SetActive(false);
		exchangeScript=this;
	}
	
	// Update is called once per frame
	void Update (){

	}

	public void ExchangeBtnResponse()
	{
		string btnName=BtnClick.btnname;
		if("OK".Equals(btnName))
		{
			exchangeObj.SetActive(false);
			GameR.SetGameState(preState);
		}
		else if("Exchange".Equals(btnName))
		{
			StartCoroutine(GameR.gameManagerInterface.exchangeGood(input.text,2,gameObject,"ExchangeCodeHttpRet"));
		}
	}

	void ExchangeCodeHttpRet()
	{
		// Results are ignored once the panel has left EXCHANGE, for example after OK closed it.
		if(GameR.gameState==GameState.EXCHANGE){
			if(GameManagerInterface.ret == 0)
			{
				ShowMessage.msg.showMsg(GameManagerInterface.good_id);
				GameR.purchase.PayItem(GameManagerInterface.good_id);
				exchangeObj.SetActive(false);
				GameR.SetGameState(preState);
			}else if(GameManagerInterface.ret!=-1)
			{
				ShowMessage.msg.showMsg(GameStringR.invalidCode);
			}
		}
	}

	public void ShowExchange()
	{
		preState = GameR.gameState;
		GameR.SetGameState(GameState.EXCHANGE);
		exchangeObj.SetActive(true);
	}
	
}
