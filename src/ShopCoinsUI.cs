/*
 * Runs the coin-shop panel: ShowShopCoins opens it and saves the current game state. The button
 * handler either starts a store payment or closes the panel and restores that saved state. A
 * successful payment refreshes whichever coin display belongs to the loaded scene.
 */
using UnityEngine;
using System;

public class ShopCoinsUI : MonoBehaviour
{

    //the shop UI singleton
    public static ShopCoinsUI shopCoinsUIScript;

    //the shop coins ui game object
    public GameObject shopCoinsUI;
    public GameState preState;//在那个界面

	// Use this for initialization
	void Start () {
        shopCoinsUIScript = this;
        shopCoinsUI.SetActive(false);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowShopCoins() {
        //打开
        shopCoinsUI.SetActive(true);
        preState = GameR.gameState;
        GameR.SetGameState(GameState.SHOPCOINS);
    }

    public void ShopCoinsBtnResponse() { //购买金币界面
        string btnName = BtnClick.btnname;
        if (btnName.Equals("buy"))
        {
            string name = UIButton.current.transform.parent.name;
            // Item buttons sit under a parent named like "item3", which yields product id 3.
            int id = int.Parse(name.Replace("item", string.Empty));
            PaymentTool.PurchaseProduct(id, "pos3", () => {
                GameR.purchase.PayItem("" + id);
                ShopCoinsRet();
            }, () => { });
        }
        else if (btnName.Equals("Close"))
        {
            GameR.SetGameState(preState);
            shopCoinsUI.SetActive(false);
            NewPGiftUI.newpGiftUIScript.ShowNewPGiftUI(true);
        }
    }
	public void ShopCoinsRet (){
		if(Application.loadedLevel == 0){
			//主界面返回
			CommonUI.commonUIScript.UpdateCommon();
		}else{
			// Any scene other than index 0 is treated as gameplay.
			PlayUI.playUIScript.updatePlayData();
		}
	}
}
