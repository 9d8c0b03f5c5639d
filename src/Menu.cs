/*
 * Drives the main menu screen and its buttons. Start runs on each scene load and branches on the
 * static bStarted flag: the first launch hides the menu and shows the loading screen, and later
 * visits open the store in map state, schedule a gift offer after 0.1 seconds and show map-unlock
 * tips. MenuBtnResponse dispatches on the name in BtnClick.btnname to store screens, platform
 * calls, ads and gift packs.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start so other scripts can reach the most recently started instance.
	/// </summary>
	public static Menu menuScript;
	public GameObject menuObj;
	/// <summary>
	/// Static, so it keeps its value across scene reloads and separates the first launch from later
	/// returns to this scene.
	/// </summary>
	public static bool bStarted;
	public GameObject BigGiftPacksBtn8;
	public GameObject BigGiftPacksBtn4;
	// Use this for initialization
	void Start () {
		menuScript = this;
		ShowMenu (true);
		if (bStarted) {
			this.ShowMenu(false);
			
			if(Random.Range(0, 2) == 0)
			{
				Store.storeScript.ShowStore(true, GameState.MAP);
			}else
			{
				Store.storeScript.ShowStore(true, GameState.MAP);
			}
			
			// Invoke looks the method up by name, so renaming ShowGift breaks this call.
			Invoke("ShowGift", 0.1f);
			
			ShowUnlockedTips();
		}else
		{
			this.ShowMenu(false);
			Loading.loadScript.ShowLoading(true);
		}
		// Set only after the branch, so the first Start still takes the loading path.
		bStarted = true;
		
	}
	
	/// <summary>
	/// Checks modes 3, 2 and 1 in that order, and a saved flag lets each tip appear at most once.
	/// If several qualify in one call, the label is overwritten: with modes 3 and 1 both above
	/// limitLevel, both flags get set and the mode 1 text is what remains.
	/// </summary>
	private void ShowUnlockedTips()
	{
		int level = GameR.modeManager.getSniperModeLevel(3);
		if(level > Store.storeScript.limitLevel && !PreviewLabs.PlayerPrefs.GetBool("unlockedmap3", false))
		{
			PreviewLabs.PlayerPrefs.SetBool("unlockedmap3",true);
			Store.storeScript.unlockedTipsObj.SetActive(true);
			Store.storeScript.unlockedTipsLabel.text = string.Format(GameR.CharDictionary["canunlocked"], "Death Block");
		}
		
		level = GameR.modeManager.getSniperModeLevel(2);
		if(level > Store.storeScript.limitLevel  && !PreviewLabs.PlayerPrefs.GetBool("unlockedmap2", false))
		{
			PreviewLabs.PlayerPrefs.SetBool("unlockedmap2",true);
			Store.storeScript.unlockedTipsObj.SetActive(true);
			Store.storeScript.unlockedTipsLabel.text = string.Format(GameR.CharDictionary["canunlocked"], "Wild Canyon");
		}
		
		level = GameR.modeManager.getSniperModeLevel(1);
		if(level > Store.storeScript.limitLevel && !PreviewLabs.PlayerPrefs.GetBool("unlockedmap1", false))
		{
			PreviewLabs.PlayerPrefs.SetBool("unlockedmap1",true);
			Store.storeScript.unlockedTipsObj.SetActive(true);
			Store.storeScript.unlockedTipsLabel.text = string.Format(GameR.CharDictionary["canunlocked"], "Secret Depot");
		}
		
	}
	
	private void ShowGift()
	{
		// The integer overload excludes its upper bound, so this gives 0 or 1, an even split.
		if(Random.Range(0, 2) == 0)
		{
			if(GameR.weaponManager.GetWeapon(3).active || GameR.weaponManager.GetWeapon(2).active)
			{
				return;
			}
			
			BuyBigGiftPacks.position = "pos7";
			BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
			
		}else
		{
			if(GameR.weaponManager.GetWeapon(5).active)
			{
				return;
			}
			
			BuyBigGiftPacks.position = "pos7";
			BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only showing sets the game state to MENU; both gift pack buttons are hidden in either case.
	/// </summary>
	public void ShowMenu(bool bShow)
	{
		if(bShow)
		{
			GameR.SetGameState(GameState.MENU);
			menuObj.SetActive(true);
		}else
		{
			menuObj.SetActive(false);
		}
		
		BigGiftPacksBtn8.SetActive(false);
		BigGiftPacksBtn4.SetActive(false);
	}
	
	public void DelayOpenExitDialog()
	{
		U3dCallAndroid.OpenExitDialog();
	}
	
	public void MenuBtnResponse () 
	{
		// Names with no matching case do nothing.
		switch(BtnClick.btnname)
		{
			case "Play":
				{
					this.ShowMenu(false);
					Store.storeScript.ShowStore(true, GameState.MAP);
				}
				
			break;
			case "Game1":
				{	
					U3dCallAndroid.OpenDownload("com.d3.fs");
				}
			break;
			case "Game2":
			break;
			
			case "Rate":
				U3dCallAndroid.rateGame();
			break;
			
			case "Share":
				U3dCallAndroid.ShareOther();
			break;
			
			case "Set":
			{
				this.ShowMenu(false);
				Store.storeScript.ShowStore(true, GameState.SET);
			}
			break;
			
			
			case "Exit":
				ExitFps1.exitScript.ShowExit();
			break;
			
			case "More":
				ExitFps1.exitScript.ShowExit();
			break;
			
			case "GetFreeCoins":
			{
				// The delegate runs after the ad, adding 500 to the coin count at that moment,
				// then refreshing the store.
				AdTool.ShowAdAndVideo( AdTool.AdShowType.VideoAd01, delegate {
						PlayerRManager.player.setCoins(PlayerRManager.player.coins + 500);
						ShowMessage.msg.showMsg(GameR.CharDictionary["congratulations"]);
						Store.storeScript.UpdateStore();
					}, null);
				break;
			}
			case "BigGiftPacksBtn8":
			{
				BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
				BuyBigGiftPacks.position="pos2";
				break;
			}
			case "BigGiftPacksBtn4":
			{
				BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
				BuyBigGiftPacks.position="pos2";
				break;
			}
			case "SignBtn":
			{
				break;
			}
			
		}
	}
	
	
}
