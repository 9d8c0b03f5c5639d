/*
 * Drives the main-menu store UI. It switches between the map, weapon, shop, defense and settings
 * panels, fills their labels from the GameR managers and the player data, and handles button
 * presses by reading the name in BtnClick.btnname. ShowStore hides every panel and then calls one
 * Show method, which sets GameR's game state and fills that panel. The button-response methods
 * change the selection or spend coins, then call the matching Show method and UpdateStore again so
 * the labels match the new data. The static storeScript is assigned only in Start, and the ad
 * reward callbacks use it to refresh the coin and medical labels. PLayGame loads the scene named
 * after the current map index asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Store : MonoBehaviour
{

    /// <summary>
    /// Handle to the running instance, assigned in Start; the reward callbacks in this class call
    /// UpdateStore through it instead of through this.
    /// </summary>
    public static Store storeScript;

    /// <summary>
    /// Root of the store UI; ShowStore turns it on after choosing a panel, and turns it off
    /// together with the five panels when hiding.
    /// </summary>
    public GameObject storeObj;
    /// <summary>
    /// map, weapon, shop, defense and set are the five panel roots; ShowStore switches all of them
    /// off before one Show method switches its own panel back on.
    /// </summary>
    public GameObject map;
    public GameObject weapon;
    /// <summary>
    /// Carries the Sign component whose Show is called on the first store visit and by any button
    /// whose name starts with SignBtn.
    /// </summary>
    public GameObject sign;
    public GameObject shop;
    public GameObject defense;
    public GameObject set;

    /// <summary>
    /// medical and coins are rewritten only by UpdateStore, from the medical prop count and the
    /// player's coins.
    /// </summary>
    public UILabel medical;
    public UILabel coins;
    /// <summary>
    /// Enabled by PLayGame just before the asynchronous scene load starts.
    /// </summary>
    public GameObject loading;


    /// <summary>
    /// Entry i shows getSniperModeLevel(i) for i from 0 to 3; ShowMap hides entries 0 to 2 while
    /// their map is still locked.
    /// </summary>
    public UILabel[] rankScores;

    /// <summary>
    /// One sprite per weapon slot; slot i is labelled with the name of weapon i, and the LW buttons
    /// that select them are numbered from 1.
    /// </summary>
    public UISprite[] wps;
    public UILabel force;
    public UILabel frate;
    public UILabel reload;
    public UILabel clips;
    public UILabel capacity;
    public UILabel wpName;
    public UILabel wpPrice;
    public UILabel clipPrice;
    public GameObject equipBtn;
    public GameObject equip;
    public GameObject buyClips;
    public UISprite selectedWp;
    /// <summary>
    /// The text of this label is the quantity of medical kits to buy, read back with int.Parse, so
    /// it must always hold an integer; Reduce keeps it at 1 or more.
    /// </summary>
    public UILabel medicalCount;
    public UILabel medicalPrice;
    public UILabel defensePoint;
    public UILabel inputCoins;
    public UILabel updateToNeed;
    public GameObject watchAds;
    /// <summary>
    /// Slider position and GameR.sensitivityValue convert with position = value * 0.5 - 0.1 and
    /// value = (position + 0.1) * 2.
    /// </summary>
    public UISlider sensitivity;
    public UILabel sensitivityV;


    /// <summary>
    /// Uses the same conversion as sensitivity, applied to GameR.smoothSpeed.
    /// </summary>
    public UISlider smoothSpeedSlider;
    public UILabel smoothSpeedLabel;

    /// <summary>
    /// Start shows exactly one of these two gift-pack buttons, depending on whether weapon 2 or
    /// weapon 3 is owned.
    /// </summary>
    public GameObject BigGiftPacksBtn4Obj;
    public GameObject BigGiftPacksBtn5Obj;

    /// <summary>
    /// Zero-based index of the weapon shown in the weapon panel; only the LW buttons change it, so
    /// the selection persists across tab switches.
    /// </summary>
    private int curSWp = 0;
    /// <summary>
    /// Highlight that ShowWeapon re-parents under the selected slot sprite and centres at its local
    /// origin.
    /// </summary>
    public Transform selectWpBg;
    /// <summary>
    /// Filled by SetinfoSlider in this order: attack power, fire rate, reload and clip capacity.
    /// </summary>
    public UISlider[] infoSlider = new UISlider[4];

    /// <summary>
    /// 大礼包
    /// </summary>
    public GameObject bgObj;
    /// <summary>
    /// Shown on every tab except the shop tab.
    /// </summary>
    public GameObject getFreeCoinsObj;

    /// <summary>
    /// 今日签到按钮
    /// </summary>
    public GameObject signBtn;

    /// <summary>
    /// bigGiftBtn01Obj and bigGiftBtn02Obj are both hidden by ShowStore, then ShowRandomBtn shows
    /// at most one of them.
    /// </summary>
    public GameObject bigGiftBtn01Obj;

    public GameObject bigGiftBtn02Obj;

    /// <summary>
    /// 明天涅槃可领取倒计时
    /// </summary>
    public UILabel RemainTime;
	
	/// <summary>
	/// 今日签到提示红圈（明天领取
	/// </summary>
	public GameObject CanSign;
	
	/// <summary>
	/// 明日领取
	/// </summary>
	public UILabel NextAward;

    /// <summary>
    /// ShowMap shows Map04Mask from the level of mode 1, Map03Mask from mode 2 and Map02Mask from
    /// mode 3; each mask stays visible while that level is at most limitLevel.
    /// </summary>
    public GameObject Map02Mask;
    public GameObject Map03Mask;
    public GameObject Map04Mask;

	/// <summary>
	/// Closed by the unlockedSureBtn button in StoreBtnResponse.
	/// </summary>
	public GameObject unlockedTipsObj;
	public UILabel unlockedTipsLabel;

	/// <summary>
	/// 限制开启地图条件
	/// </summary>
	public int limitLevel=10;

    /// <summary>
    /// Sets storeScript, hides the whole store, and chooses between the two large gift-pack
    /// buttons.
    /// </summary>
    void Start()
    {
        storeScript = this;
        // When bShow is false the gameState argument is not read; the call only hides the panels,
        // storeObj and bgObj.
        ShowStore(false, GameState.NATURE);
        // Owning either weapon 3 or weapon 2 shows the Btn5 pack instead of Btn4; owning neither
        // shows Btn4.
        if (GameR.weaponManager.GetWeapon(3).active || GameR.weaponManager.GetWeapon(2).active)
        {
            BigGiftPacksBtn4Obj.SetActive(false);
            BigGiftPacksBtn5Obj.SetActive(true);
        }
        else
        {
            BigGiftPacksBtn4Obj.SetActive(true);
            BigGiftPacksBtn5Obj.SetActive(false);
        }
    }

    /// <summary>
    /// GameR.FLAG decides which random gift button is offered. Button 01 is hidden again if weapon
    /// 2 or 3 is owned, and button 02 if weapon 5 is owned, so in those cases neither button
    /// appears.
    /// </summary>
    private void ShowRandomBtn()
    {
        if (GameR.FLAG)
        {
            bigGiftBtn01Obj.SetActive(true);
            bigGiftBtn02Obj.SetActive(false);
            if (GameR.weaponManager.GetWeapon(3).active || GameR.weaponManager.GetWeapon(2).active)
            {
                bigGiftBtn01Obj.SetActive(false);
            }
        }
        else
        {
            bigGiftBtn01Obj.SetActive(false);
            bigGiftBtn02Obj.SetActive(true);
            if (GameR.weaponManager.GetWeapon(5).active)
            {
                bigGiftBtn02Obj.SetActive(false);
            }
        }
    }

    void Update()
    {
        // The sign-in countdown is only recomputed while its label is active in the hierarchy,
        // which SetSign allows only when today's reward has already been claimed.
        if (RemainTime.gameObject.activeInHierarchy)
        {
			RemainTime.text=Sign.GetRemainDayTime();
        }

		// Every listed state shows an interstitial ad and the exit dialog on Escape; the five
		// store tabs delay the ad by 0.5 through a coroutine, and any other state ignores the key.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		  		UnityEngine.Debug.LogWarning(GameR.gameState+"sssssssssssssssssssssssssssssssss___________________________");
		  		switch (GameR.gameState)
		  		{
		  		    case GameState.MENU:
		                    AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
		                    ExitFps1.exitScript.ShowExit();
		  		        break;
                    case GameState.SHOP://在里面按返回键
		  		    case GameState.SET:
		  		    case GameState.MAP:
		  		    case GameState.WEAPON:
		  		    case GameState.DEFENSE:
		                    StartCoroutine_Auto(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd01, 0.5f, null, null));
		                    ExitFps1.exitScript.ShowExit();
		  		        break;
		  		    case GameState.LEVEL:
		                AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
		  				ExitFps1.exitScript.ShowExit();
		  		        break;
		  		}
		}
    }

    public void UpdateStore()
    {
        // Without a prop manager both labels, including coins, keep their old text.
        if (GameR.propManager == null)
        {
            return;
        }

        medical.text = "" + GameR.propManager.getMedical().getCount();
        coins.text = "" + PlayerRManager.player.coins;
    }

    /// <summary>
    /// Clears GameR.IsFirstStart before opening the dialog, so only the first map visit opens
    /// sign-in on its own.
    /// </summary>
    private void ShowSign()
    {
        if (GameR.IsFirstStart)
        {
            GameR.IsFirstStart = false;
            sign.GetComponent<Sign>().Show();
        }
    }

    /// <summary>
    /// The saved key signedDayIndex is -1 when no day has been claimed yet. Unclaimed or a day
    /// passed (DifferDays above 0) shows the CanSign marker; otherwise the countdown and the
    /// next-award text are shown. The key also picks which of the seven SignBtn children is
    /// visible.
    /// </summary>
    public void SetSign()
    {
        RemainTime.gameObject.SetActive(false);
        CanSign.SetActive(false);
        NextAward.gameObject.SetActive(false);
        // Everything starts hidden, then one of three cases turns on the right hints: never
        // signed, at least one day since the last claim, or already claimed today.
        if (PlayerPrefs.GetInt("signedDayIndex", -1) == -1)
        {
            CanSign.SetActive(true);
        }
        else if (Sign.DifferDays() > 0)
        {
            CanSign.SetActive(true);
            NextAward.gameObject.SetActive(false);
        }
        else
        {
            RemainTime.gameObject.SetActive(true);
            // The award text key is built from the saved index; for example, index 3 reads
            // nextaward3. Index -1 cannot reach this branch because the first case catches it.
            NextAward.text = GameR.CharDictionary["nextaward" + PlayerPrefs.GetInt("signedDayIndex", -1)];
            NextAward.gameObject.SetActive(true);
        }
        // All seven day buttons, SignBtn1 to SignBtn7, are hidden so that exactly one is shown
        // below.
        for (int i = 0; i < 7; i++)
        {
            signBtn.transform.FindChild("SignBtn" + (i + 1)).gameObject.SetActive(false);
        }
        // With no claim SignBtn1 is shown; otherwise the button after the claimed index is shown,
        // so index 3 shows SignBtn4.
        if (PlayerPrefs.GetInt("signedDayIndex", -1) == -1)
        {
            signBtn.transform.FindChild("SignBtn1").gameObject.SetActive(true);
        }
        else
        {
            int signedDayIndex = PlayerPrefs.GetInt("signedDayIndex", -1);
            signBtn.transform.FindChild("SignBtn" + (signedDayIndex + 1)).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// With bShow true, resets every panel and both random gift buttons, refreshes the currency
    /// labels, then opens the panel for gameState and sets the sign and free-coin buttons for that
    /// tab. With bShow false, hides everything; bgObj follows bShow in both cases.
    /// </summary>
    public void ShowStore(bool bShow, GameState gameState)
    {
        if (bShow)
        {
            map.SetActive(false);
            weapon.SetActive(false);
            shop.SetActive(false);
            defense.SetActive(false);
            set.SetActive(false);
            bigGiftBtn01Obj.SetActive(false);
            bigGiftBtn02Obj.SetActive(false);
            // Refreshes the coin and medical labels before any panel fills itself.
            UpdateStore();


            switch (gameState)
            {
                case GameState.MAP:
                    ShowMap(true);
                    getFreeCoinsObj.SetActive(true);
                    
                    // Defaults to 0 here, unlike the -1 default in SetSign, so a missing key is
                    // not taken as 7. A value of 7 means all seven days were claimed and the sign
                    // button is removed.
                    var signedDayIndex = PlayerPrefs.GetInt("signedDayIndex", 0);
                    if (signedDayIndex == 7)
                    {
                        signBtn.SetActive(false);
                    }
                    else
                    {
                        signBtn.SetActive(true);
                        //检查今天是否签到
                        SetSign();
                        // Runs after SetSign has set the day buttons and hints for today.
                        ShowSign();
                    }

                    ShowRandomBtn();
                    break;
                case GameState.WEAPON:
                    ShowWeapon(true);
                    getFreeCoinsObj.SetActive(true);
                    signBtn.SetActive(false);
                    break;
                case GameState.SHOP:
                    ShowShop(true);
                    getFreeCoinsObj.SetActive(false);
                    signBtn.SetActive(false);
                    break;
                case GameState.DEFENSE:
                    ShowDefense(true);
                    getFreeCoinsObj.SetActive(true);
                    signBtn.SetActive(false);
                    ShowRandomBtn();
                    break;
                case GameState.SET:
                    ShowSet(true);
                    getFreeCoinsObj.SetActive(true);
                    signBtn.SetActive(false);
                    ShowRandomBtn();
                    break;
            }
            // The root is enabled only after the chosen panel has been filled.
            storeObj.SetActive(true);
        }
        else
        {
            map.SetActive(false);
            weapon.SetActive(false);
            shop.SetActive(false);
            defense.SetActive(false);
            set.SetActive(false);
            storeObj.SetActive(false);
        }
        bgObj.SetActive(bShow);
    }

    /// <summary>
    /// Returns true only for the five tab buttons, which switch panels; every other name, handled
    /// or not, returns false.
    /// </summary>
    public bool StoreBtnResponse()
    {


        switch (BtnClick.btnname)
        {
            case "GetFreeCoins":
                // The reward callback adds 500 coins, shows a congratulation message and refreshes
                // the labels through storeScript.
                AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, () =>
                {
                    PlayerRManager.player.setCoins(PlayerRManager.player.coins + 500);
                    ShowMessage.msg.showMsg(GameR.CharDictionary["congratulations"]);
                    storeScript.UpdateStore();
                });
                break;
            case "TabMap":
                ShowStore(true, GameState.MAP);
                return true;
            case "Weapon":
                ShowStore(true, GameState.WEAPON);
                return true;
            case "Shop":
                ShowStore(true, GameState.SHOP);
                return true;

            case "Defense":
                ShowStore(true, GameState.DEFENSE);
                return true;
            case "Set":
                ShowStore(true, GameState.SET);
                return true;
            case "Play":
                Recommended.instance.ShowRecommend(false);
                break;
            case "Back":
                // On Android in the map tab, Back shows the exit dialog with an ad; everywhere
                // else it returns to the map tab.
                if (GameR.gameState == GameState.MAP && Application.platform == RuntimePlatform.Android)
                {
                    AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
                    ExitFps1.exitScript.ShowExit();
                }
                else
                {
                    ShowStore(true, GameState.MAP);
                }
                break;
            case "Rate":
                U3dCallAndroid.rateGame();
                break;
            case "Task":
                U3dCallAndroid.showQuests(PlayerRManager.player.killCount+"");
                break;
            case "ACHV":
                // Sends the highest of the four mode levels; for example, levels 3, 12, 7 and 0
                // send 12.
                int bestLevel = 0;
                for (int i = 0; i < 4; i++)
                {
                    int mapLevel = GameR.modeManager.getSniperModeLevel(i);
                    if (bestLevel < mapLevel)
                    {
                        bestLevel = mapLevel;
                    }
                }
                U3dCallAndroid.ShowAchievementsRequested(bestLevel);
                break;
            case "Game1":
                U3dCallAndroid.OpenDownload("com.example.game");
                break;
            case "BigGiftPacksBtn4":
                // The Btn4 and Btn5 packs set position to pos5 and the random buttons set pos2,
                // before ShowAward is called.
                BuyBigGiftPacks.position = "pos5";
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
                break;
            case "BigGiftPacksBtn5":
                BuyBigGiftPacks.position = "pos5";
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType02);
                break;
            case "randomBtn01":
                BuyBigGiftPacks.position = "pos2";
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
                break;
            case "randomBtn02":
                BuyBigGiftPacks.position = "pos2";
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
                break;
            case "unlockedSureBtn":
				unlockedTipsObj.SetActive(false);
                break;
        }
        return false;
    }

    /// <summary>
    /// When no level has been selected (-1), falls back to the saved level of the current map. The
    /// mode index is curMapIndex - 1, so map 2 reads getSniperModeLevel(1). It then shows the
    /// loading overlay and starts the scene load.
    /// </summary>
    public void PLayGame()
    {
        if (GangsterManagerS.curSelectLevel == -1)
        {
            GangsterManagerS.curSelectLevel = GameR.modeManager.getSniperModeLevel((GameR.mapManager.curMapIndex - 1));
        }
        loading.SetActive(true);
        StartCoroutine(loadScene());
    }

    public int GetcurSWp()
    {
        return curSWp;
    }
    /// <summary>
    /// Builds the scene name from the current map index, for example map3, stores it in LScene, and
    /// keeps the load operation in GameR.async.
    /// </summary>
    IEnumerator loadScene()
    {
        LScene = "map" + GameR.mapManager.curMapIndex;
        GameR.async = Application.LoadLevelAsync(LScene);
        yield return GameR.async;
    }

    /// <summary>
    /// Starts as map and is overwritten with the full scene name each time loadScene runs.
    /// </summary>
    public static string LScene = "map";


    /// <summary>
    /// 地图
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowMap(bool bShow)
    {
        if (bShow)
        {

            // Sets the game state before the labels, masks and ad are updated.
            GameR.SetGameState(GameState.MAP);
            rankScores[0].text = "" + GameR.modeManager.getSniperModeLevel(0);
            rankScores[1].text = "" + GameR.modeManager.getSniperModeLevel(1);
            rankScores[2].text = "" + GameR.modeManager.getSniperModeLevel(2);
            rankScores[3].text = "" + GameR.modeManager.getSniperModeLevel(3);
            map.SetActive(true);
            // A map counts as unlocked once its level is above limitLevel; with the default of 10,
            // level 11 hides the mask and shows the rank label and its caption, while level 10
            // keeps them hidden.
            int level = GameR.modeManager.getSniperModeLevel(1);
            Map04Mask.SetActive(level <= limitLevel);
            rankScores[0].gameObject.SetActive(level > limitLevel);
            rankScores[0].transform.parent.FindChild("Label").gameObject.SetActive(level > limitLevel);

            level = GameR.modeManager.getSniperModeLevel(2);
            Map03Mask.SetActive(level <= limitLevel);
            rankScores[1].gameObject.SetActive(level > limitLevel);
            rankScores[1].transform.parent.FindChild("Label").gameObject.SetActive(level > limitLevel);

            level = GameR.modeManager.getSniperModeLevel(3);
            Map02Mask.SetActive(level <= limitLevel);
            rankScores[2].gameObject.SetActive(level > limitLevel);
            rankScores[2].transform.parent.FindChild("Label").gameObject.SetActive(level > limitLevel);

            // Shows an interstitial ad after a 0.5 delay, each time the map panel opens.
            StartCoroutine_Auto(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd05, 0.5f, null, null));
        }
        else
        {
            map.SetActive(false);
        }
    }

    /// <summary>
    /// Handles the map panel buttons by name prefix: MapN opens the level screen for map N, RankN
    /// opens leaderboard N, and SignBtn opens the sign dialog.
    /// </summary>
    public void MapBtnResponse()
    {
        if (BtnClick.btnname.StartsWith("Map"))
        {

			// The digits after Map are parsed, so a name such as Map2 gives 2; a name with no
			// digits would make int.Parse throw.
			int mapIndex = int.Parse(BtnClick.btnname.Replace("Map", ""));
			//是第一张地图 直接打开
			if( mapIndex==4){
				GameR.mapManager.SetCurMapIndex(mapIndex);
				LevelS.levelScript.ShowLevelS(true);
			}else{
				int level=1;
				string mapName=string.Empty;
				// Maps 1 to 3 check the level of the mode with the same index. Any other index
				// keeps level 1, which is below the limit, so the locked message is shown with an
				// empty name.
				switch (mapIndex) {
				case 1:
				{
					level = GameR.modeManager.getSniperModeLevel(1);
					mapName="Secret Depot";
				}
					
					break;
				case 2:
				{
					level = GameR.modeManager.getSniperModeLevel(2);
					mapName="Wild Canyon";
				}
					break;
				case 3:
				{
					level = GameR.modeManager.getSniperModeLevel(3);
					mapName="Death Block";
				}
					break;
				}
				if(level<=limitLevel){
					// Fills the unlocked text with the map name and does not change the current
					// map index.
					ShowMessage.msg.showMsg(string.Format(GameR.CharDictionary["unlocked"],mapName));
				}else{

					GameR.mapManager.SetCurMapIndex(mapIndex);
					LevelS.levelScript.ShowLevelS(true);
				}

			}

        }
        else if (BtnClick.btnname.StartsWith("Rank"))
        {
            int rankIndex = int.Parse(BtnClick.btnname.Replace("Rank", ""));
            // Rank buttons are numbered from 1, so Rank2 sends the level of mode 1 together with
            // the number 2.
            U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getSniperModeLevel(rankIndex - 1), rankIndex);
        }
        else if (BtnClick.btnname.StartsWith("SignBtn"))
        {
            // Every SignBtn button opens the same dialog, whichever day it stands for.
            sign.GetComponent<Sign>().Show();
        }
    }




    /// <summary>
    /// 武器
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowWeapon(bool bShow)
    {
        // Fills the weapon panel from the weapon at curSWp: slot names, highlight, stat labels and
        // sliders, equip state, and the price or clip-buying controls.
        if (bShow)
        {
            GameR.SetGameState(GameState.WEAPON);
            // Each slot is labelled with the name of weapon i, and the highlight moves under the
            // slot matching curSWp.
            for (int i = 0; i < wps.Length; i++)
            {
                wps[i].transform.FindChild("Label").GetComponent<UILabel>().text = GameR.weaponManager.GetWeapon(i).name;
                if (i == curSWp)
                {
                    selectWpBg.parent = wps[i].transform;
                    selectWpBg.localPosition = Vector3.zero;
                }
            }
            WeaponR weapon = GameR.weaponManager.GetWeapon(curSWp);

            selectedWp.spriteName = weapon.spriteName;
            force.text = "" + weapon.attackPower;
            frate.text = "" + weapon.FRATES;
            reload.text = "" + weapon.RELOAD + "S";
            clips.text = "" + weapon.clips;
            capacity.text = "" + weapon.bulletsPerClip;
            wpName.text = "" + weapon.name;
            wpPrice.text = "" + weapon.price;
            // Shows clipPrice times 5; the BuyClipsButton handler passes 5 to Shop.Buy, priced
            // with getClipPrice().
            clipPrice.text = "" + weapon.clipPrice*5;
            SetinfoSlider(weapon, infoSlider);
            // Exactly one of the equipped marker and the equip button is shown.
            if (GameR.weaponManager.CheckCurGunEquiped(curSWp))
            {
                equip.SetActive(true);
                equipBtn.SetActive(false);
            }
            else
            {
                equip.SetActive(false);
                equipBtn.SetActive(true);
            }

            // An owned weapon hides the price block and allows buying clips. An unowned weapon
            // shows its price, hides equip and clip buying, and overrides the equip button set
            // above.
            if (weapon.active)
            {
                wpPrice.transform.parent.gameObject.SetActive(false);
                buyClips.SetActive(true);
            }
            else
            {
                // A PurchaseId of 0 or more marks a real-money item: the price shows as $ plus
                // PurchasePrice, with the coin icon swapped for the addfree child. Otherwise the
                // coin price written earlier stays.
                if (weapon.PurchaseId >= 0)
                {
                    wpPrice.text = "$" + weapon.PurchasePrice;
                    wpPrice.transform.parent.FindChild("Gold").gameObject.SetActive(false);
                    wpPrice.transform.parent.FindChild("addfree").gameObject.SetActive(true);
                }
                else
                {
                    wpPrice.transform.parent.FindChild("Gold").gameObject.SetActive(true);
                    wpPrice.transform.parent.FindChild("addfree").gameObject.SetActive(false);
                }
                wpPrice.transform.parent.gameObject.SetActive(true);
                equipBtn.SetActive(false);
                buyClips.SetActive(false);
            }

            // this is needed here because the local WeaponR variable hides the GameObject field;
            // the else branch has no local, so there weapon already means the field.
            this.weapon.SetActive(true);
        }
        else
        {
            weapon.SetActive(false);
        }
    }

    public void WeaponBtnResponse()
    {

        if (BtnClick.btnname.StartsWith("LW"))
        {
            // The LW buttons are numbered from 1, so LW1 selects weapon 0.
            int wpIndex = int.Parse(BtnClick.btnname.Replace("LW", ""));
            curSWp = wpIndex - 1;
            ShowWeapon(true);
        }
        else if ("UnlockButton".Equals(BtnClick.btnname))
        {
            WeaponR weapon = GameR.weaponManager.GetWeapon(curSWp);
            // Real-money unlock shows a loading overlay that is hidden in both the success and the
            // failure callback. Success activates the weapon, equips it and refreshes the panel
            // and labels.
            if (weapon.PurchaseId >= 0)
            {
                LoadData.Instance.ShowLoadData();
                PaymentTool.PurchaseProduct(weapon.PurchaseId, "pos2", () =>
                {
                    weapon.setActive(true, IsEquip: false);
                    GameR.weaponManager.EquipeGun(curSWp);
                    ShowWeapon(true);
                    UpdateStore();
                    LoadData.Instance.HideLoadData();
                }, () =>
                {
                    LoadData.Instance.HideLoadData();
                });
            }
            else
            {
                // A result above zero from Shop.Buy counts as a successful coin purchase.
                // UpdateStore runs either way, so the coin label matches whatever Shop.Buy left.
                int totalsToBuy = Shop.Buy(1, weapon.price);
                if (totalsToBuy > 0)
                {
                    // The weapon is activated without equipping, then equipped through the weapon
                    // manager so the manager's equip state is updated.
                    weapon.setActive(true, IsEquip: false);
                    StatisticsTool.instance.consumeGoods("Coins", weapon.price, "pos2");
                    GameR.weaponManager.EquipeGun(curSWp);

                    ShowWeapon(true);
                }
                UpdateStore();
            }
        }
        else if ("EquipButton".Equals(BtnClick.btnname))
        {
            GameR.weaponManager.EquipeGun(curSWp);
            ShowWeapon(true);
            GameSoundResR.gameSoundRes.PlayEquip();
        }
        else if ("BuyClipsButton".Equals(BtnClick.btnname))
        {
            WeaponR weapon = GameR.weaponManager.GetWeapon(curSWp);
            // Clips can only be bought for an owned weapon; otherwise a message is shown and
            // nothing is charged.
            if (!weapon.active)
            {
                ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
                return;
            }
            int priceClips = weapon.getClipPrice();

            // The count returned by Shop.Buy, not the requested 5, is added to clips and logged;
            // for example, 5 clips at 20 coins each log 100 coins.
            int totalsToBuy = Shop.Buy(5, priceClips);
            if (totalsToBuy > 0)
            {
                weapon.setClips(weapon.clips + totalsToBuy);
                StatisticsTool.instance.buyGoods("Ammo", totalsToBuy, "pos2");
                StatisticsTool.instance.consumeGoods("Coins", totalsToBuy * priceClips, "pos2");
                GameR.gameSoundRes.PlayBuyBullet();
                ShowWeapon(true);
            }
            UpdateStore();
        }
    }


    /// <summary>
    /// 商店
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowShop(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.SHOP);
            shop.SetActive(true);
        }
        else
        {
            shop.SetActive(false);
        }
    }

    public void ShopBtnResponse()
    {
        // CoinsButton is matched but does nothing.
        if ("CoinsButton".Equals(BtnClick.btnname))
        {
        }
        else if ("WatchAdButton".Equals(BtnClick.btnname))
        {
            // Same reward as GetFreeCoins in StoreBtnResponse: 500 coins, a message and a label
            // refresh.
            AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, () =>
            {
                PlayerRManager.player.setCoins(PlayerRManager.player.coins + 500);
                ShowMessage.msg.showMsg(GameR.CharDictionary["congratulations"]);
                storeScript.UpdateStore();
            });
        }
    }


    /// <summary>
    /// 防卫
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowDefense(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.DEFENSE);
            // Total price is the quantity label times the kit price; for example, 3 kits at 50
            // show 150.
            medicalPrice.text = "" + (int.Parse(medicalCount.text) * GameR.propManager.getMedical().price);
            defensePoint.text = "Defense:" + PlayerRManager.player.deflevel;
            // The text has the next defense level and its upgrade cost filled in; Regex.Unescape
            // turns escape sequences such as \n in the dictionary string into real characters.
            updateToNeed.text = System.Text.RegularExpressions.Regex.Unescape(string.Format(GameR.CharDictionary["UpgradeToDefense"], PlayerRManager.player.deflevel + 1, NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1)));
            defense.SetActive(true);
        }
        else
        {
            defense.SetActive(false);
        }
    }


    public void DefenseBtnResponse()
    {
        switch (BtnClick.btnname)
        {
            case "Add":
                // Add has no upper limit; the price label is recomputed through ShowDefense.
                medicalCount.text = "" + (int.Parse(medicalCount.text) + 1);
                ShowDefense(true);
                break;
            case "Reduce":
                int kitCount = int.Parse(medicalCount.text);
                // Reduce stops at 1, so the quantity never reaches 0.
                if (kitCount > 1)
                {
                    medicalCount.text = "" + (kitCount - 1);
                    ShowDefense(true);
                }
                break;
            case "BuyM":
                PropR aidKit = GameR.propManager.getMedical();
                // The quantity comes from the label; on success the count returned by Shop.Buy is
                // added to the kits, logged, and charged at that count times the kit price.
                int totalsToBuy = Shop.Buy(int.Parse(medicalCount.text), aidKit.price);
                if (totalsToBuy > 0)
                {
                    aidKit.setCount(aidKit.count + totalsToBuy);
                    StatisticsTool.instance.buyGoods("Medical", totalsToBuy, "pos1");
                    StatisticsTool.instance.consumeGoods("Coins", totalsToBuy * aidKit.price, "pos1");
                    ShowDefense(true);
                    UpdateStore();
                }
                break;
            case "Upgrade":
                // The cost is for the level after the current one, the same figure the upgrade
                // label shows.
                int nc = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1);
                int totalsNc = Shop.Buy(1, nc);
                if (totalsNc > 0)
                {
                    PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel + 1);
                    StatisticsTool.instance.consumeGoods("Coins", nc, "pos1");
                    ShowDefense(true);
                    UpdateStore();
                }
                break;
            case "FreeBuyM":
                // Watching this video adds 2 medical kits at no coin cost.
                AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd05, () =>
                {
                    PropR aidKit01 = GameR.propManager.getMedical();
                    aidKit01.setCount(aidKit01.getCount() + 2);
                    ShowMessage.msg.showMsg(string.Format(GameR.CharDictionary["Getmedical"], 2));
                    storeScript.UpdateStore();
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowSet(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.SET);
            // Converts the stored value into a slider position; for example, a sensitivity of 1.2
            // puts the slider at 0.5.
            sensitivity.value = (GameR.sensitivityValue * 0.5f - 0.1f);
            sensitivityV.text = string.Format("{0:F}", GameR.sensitivityValue);

            smoothSpeedSlider.value = (GameR.smoothSpeed * 0.5f - 0.1f);
            smoothSpeedLabel.text = string.Format("{0:F}", GameR.smoothSpeed);
            set.SetActive(true);
        }
        else
        {
            set.SetActive(false);
        }
    }

    /// <summary>
    /// 签到
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowSign(bool bShow)
    {
        if (bShow)
        {
        }
    }

    /// <summary>
    /// 关于
    /// </summary>
    public void SetBtnResponse()
    {
    }


    /// <summary>
    /// 调试灵敏度
    /// </summary>
    public void OnSSliderChange()
    {
        // Inverse of the conversion in ShowSet: a slider at 0 gives 0.2 and at 1 gives 2.2, shown
        // with two decimals.
        GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;
        sensitivityV.text = "" + GameR.sensitivityValue.ToString("0.00");
    }

    public void OnSSliderChange2()
    {
        // Same conversion as OnSSliderChange, applied to the smoothing speed.
        GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;
        smoothSpeedLabel.text = "" + GameR.smoothSpeed.ToString("0.00");
    }

    /// <summary>
    /// Scales each stat into a slider value. Examples: attack 150 gives 0.5; FRATES 0.1 gives
    /// (1/0.1)/15, about 0.67; RELOAD 2 gives 0.5*3/5 = 0.3; 30 bullets gives 0.5. The sliders
    /// array needs at least four entries.
    /// </summary>
    public void SetinfoSlider(WeaponR weapon, UISlider[] sliders)
    {
        sliders[0].value = weapon.attackPower / 300F;
        sliders[1].value = (1f / weapon.FRATES) / 15F;
        sliders[2].value = (1f / weapon.RELOAD) * 3 / 5F;
        sliders[3].value = (weapon.bulletsPerClip) / 60F;
    }
}
