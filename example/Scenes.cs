// The game's scenes, built in code as the engine would load them: the menu scene (scene 0) and the play
// scene under map1..map4. Art is blank: empty objects, and clips that only have a length.
using System;
using UnityEngine;

/// <summary>
/// Both builders create objects in the order their scripts need. A panel made with active false
/// stays hidden, so Program.Find cannot reach its buttons until something turns it on.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("menu", BuildMenu);
		// map1 to map4 all use the same builder. GameManagerR later picks one of the four Map
		// prefabs by MapManagerR.curMapIndex.
		for (int i = 1; i <= 4; i++) Host.RegisterScene("map" + i, BuildPlay);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		// The parent is set before SetActive, so an object made under an inactive parent is
		// inactive in the hierarchy even when active is true.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		// set runs right after the component is added, before the builder adds anything else to
		// the object.
		set?.Invoke(c);
		return c;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		// The default empty text keeps a label out of Program.Show, which prints only labels that
		// have text.
		return Add<UILabel>(Obj(name, parent), l => l.text = text);
	}

	/// <summary>A button: BtnClick records its name, then UIButton sends the click to the handler.</summary>
	static GameObject Btn(string name, GameObject parent, Component target, string function)
	{
		GameObject go = Obj(name, parent);
		Add<BtnClick>(go);
		// UIButton sends functionName to the target's object, so a button and its handler can live
		// on different objects.
		Add<UIButton>(go, b => { b.target = target.gameObject; b.functionName = function; });
		return go;
	}

	static void Btns(GameObject parent, Component target, string function, params string[] names)
	{
		// Buttons that share one handler are told apart only by name, through BtnClick.btnname, so
		// each name in a group must differ.
		foreach (string name in names) Btn(name, parent, target, function);
	}

	static UISlider Slider(string name, GameObject parent, Component receiver = null, string function = null)
	{
		// With no receiver, as for the weapon info bars, eventReceiver stays null.
		return Add<UISlider>(Obj(name, parent), s => { s.eventReceiver = receiver ? receiver.gameObject : null; s.functionName = function; });
	}

	static AudioClip Clip(string name, float length) { return new AudioClip(name, length); }

	static void BuildMenu()
	{
		GameObject game = Obj("GameR");
		// GameSoundResR is added before GameR, whose Awake finds it with GetComponent on this same
		// object.
		Add<GameSoundResR>(game, r => { r.menuSound = Clip("menu_music", 30f); r.buttonClick = Clip("click", 0.2f); r.equip = Clip("equip", 0.5f); r.buyBullet = Clip("buy_bullet", 0.5f); });
		Add<GameR>(game);
		Add<GameSoundManager>(game);

		GameObject commonObj = Obj("CommonUI");
		// The same Coins label also becomes the store's coins label, so the refresh
		// PlayerR.setCoins makes through CommonUI updates what both show.
		UILabel coins = Add<CommonUI>(commonObj, c => c.coins = Label("Coins", commonObj)).coins;

		// The store comes before the menu: its Start must run first, since the menu's Start opens it.
		Store store = Add<Store>(Obj("Store"));
		GameObject ui = Obj("StoreUI");
		store.storeObj = ui;
		store.bgObj = Obj("StoreBg");
		store.coins = coins;
		store.medical = Label("Medical", ui);
		store.loading = Label("LoadingOverlay", null, "Loading the map...").gameObject;
		store.loading.SetActive(false);
		// Game1, Set, Rate and GetFreeCoins also name menu buttons, so a command needs
		// StoreUI/NAME or MenuUI/NAME to pick one of them.
		Btns(ui, store, "StoreBtnResponse", "TabMap", "Weapon", "Shop", "Defense", "Set", "Back", "Rate", "Task", "ACHV", "Game1");
		store.getFreeCoinsObj = Btn("GetFreeCoins", ui, store, "StoreBtnResponse");
		store.bigGiftBtn01Obj = Btn("randomBtn01", ui, store, "StoreBtnResponse");
		store.bigGiftBtn02Obj = Btn("randomBtn02", ui, store, "StoreBtnResponse");
		store.BigGiftPacksBtn4Obj = Btn("BigGiftPacksBtn4", ui, store, "StoreBtnResponse");
		store.BigGiftPacksBtn5Obj = Btn("BigGiftPacksBtn5", ui, store, "StoreBtnResponse");

		GameObject map = store.map = Obj("MapTab", ui);
		Btns(map, store, "MapBtnResponse", "Map1", "Map2", "Map3", "Map4", "Rank1", "Rank2", "Rank3", "Rank4");
		store.rankScores = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject row = Obj("Rank" + (i + 1) + "Row", map);
			Label("Label", row, "Best level");
			// Each row holds a fixed "Best level" label and the score label kept in rankScores, so
			// "Rank2Row/Rank2Score" addresses the second row's score.
			store.rankScores[i] = Label("Rank" + (i + 1) + "Score", row);
		}
		// Only maps 2 to 4 get a lock mask; map 1 has none.
		store.Map02Mask = Label("Map02Mask", map, "locked").gameObject;
		store.Map03Mask = Label("Map03Mask", map, "locked").gameObject;
		store.Map04Mask = Label("Map04Mask", map, "locked").gameObject;
		// UnlockedTips starts inactive, so its tip and unlockedSureBtn stay hidden and cannot be
		// found while it is off.
		store.unlockedTipsObj = Obj("UnlockedTips", map, false);
		store.unlockedTipsLabel = Label("UnlockedTip", store.unlockedTipsObj);
		Btn("unlockedSureBtn", store.unlockedTipsObj, store, "StoreBtnResponse");
		store.signBtn = Obj("SignRow", map);
		// The seven day buttons go to the store's MapBtnResponse. Only the dialog's Claim and
		// Close go to Sign.
		for (int i = 1; i <= 7; i++) Btn("SignBtn" + i, store.signBtn, store, "MapBtnResponse");
		store.RemainTime = Label("RemainTime", store.signBtn);
		store.CanSign = Label("CanSign", store.signBtn, "!").gameObject;
		store.NextAward = Label("NextAward", store.signBtn);
		store.sign = Obj("SignDialog", null, false);
		// Sign sits on the dialog object itself, so its Show and SignBtnResponse open and close
		// the dialog by toggling their own gameObject.
		Sign sign = Add<Sign>(store.sign, s => s.awardLabel = Label("Award", store.sign));
		Btns(store.sign, sign, "SignBtnResponse", "Claim", "Close");

		GameObject weapon = store.weapon = Obj("WeaponTab", ui);
		store.wps = new UISprite[9];
		for (int i = 0; i < 9; i++)
		{
			// Makes nine weapon buttons, LW1 to LW9, as many as weaponModels has. Each also holds
			// a UISprite and a child named Label, so "LW3/Label" addresses one of them.
			GameObject lw = Btn("LW" + (i + 1), weapon, store, "WeaponBtnResponse");
			store.wps[i] = Add<UISprite>(lw);
			Label("Label", lw);
		}
		store.selectWpBg = Obj("SelectedBg", weapon).transform;
		store.selectedWp = Add<UISprite>(Obj("SelectedWeapon", weapon));
		store.wpName = Label("WeaponName", weapon);
		store.force = Label("Power", weapon);
		store.frate = Label("FireRate", weapon);
		store.reload = Label("Reload", weapon);
		store.clips = Label("Clips", weapon);
		store.capacity = Label("Capacity", weapon);
		store.clipPrice = Label("ClipPrice", weapon);
		GameObject priceRow = Obj("PriceRow", weapon);
		store.wpPrice = Label("Price", priceRow);
		Label("Gold", priceRow, "coins");
		Label("addfree", priceRow, "paid with money");
		// UnlockButton is kept in no field here; the store's handler tells it apart by name.
		Btn("UnlockButton", priceRow, store, "WeaponBtnResponse");
		store.equipBtn = Btn("EquipButton", weapon, store, "WeaponBtnResponse");
		store.equip = Label("Equipped", weapon, "equipped").gameObject;
		store.buyClips = Btn("BuyClipsButton", weapon, store, "WeaponBtnResponse");
		// The four bars have no receiver. infoSlider holds them in the order power, rate, reload,
		// clip.
		store.infoSlider = new[] { Slider("PowerBar", weapon), Slider("RateBar", weapon), Slider("ReloadBar", weapon), Slider("ClipBar", weapon) };

		GameObject shop = store.shop = Obj("ShopTab", ui);
		store.watchAds = Btn("WatchAdButton", shop, store, "ShopBtnResponse");
		Btn("CoinsButton", shop, store, "ShopBtnResponse");
		// ShopUI sits on its own object but points at the store's ShopTab. buy1 to buy4 go to
		// ShopUI, while WatchAdButton and CoinsButton go to the store.
		ShopUI shopUI = Add<ShopUI>(Obj("ShopUI"), s => s.shopObj = shop);
		Btns(shop, shopUI, "ShopBtnResponse", "buy1", "buy2", "buy3", "buy4");

		GameObject defense = store.defense = Obj("DefenseTab", ui);
		store.medicalCount = Label("MedicalCount", defense, "1");
		store.medicalPrice = Label("MedicalPrice", defense);
		store.defensePoint = Label("DefensePoint", defense);
		store.updateToNeed = Label("UpgradeNeed", defense);
		store.inputCoins = Label("InputCoins", defense);
		Btns(defense, store, "DefenseBtnResponse", "Add", "Reduce", "BuyM", "Upgrade", "FreeBuyM");

		GameObject set = store.set = Obj("SetTab", ui);
		// The two settings sliders report to different handlers on the store.
		store.sensitivity = Slider("Sensitivity", set, store, "OnSSliderChange");
		store.sensitivityV = Label("SensitivityValue", set);
		store.smoothSpeedSlider = Slider("SmoothSpeed", set, store, "OnSSliderChange2");
		store.smoothSpeedLabel = Label("SmoothSpeedValue", set);

		GameObject recommend = Obj("Recommend", ui);
		Add<Recommended>(recommend, r => r.recommendObj = recommend);
		Label("RecommendText", recommend, "Recommended: play the newest map");
		// A second Play, under Recommend, goes to the store's handler rather than the menu's.
		Btn("Play", recommend, store, "StoreBtnResponse");

		GameObject menuObj = Obj("MenuUI");
		// Menu sits on the Menu object, and menuObj is the separate MenuUI panel that holds its
		// buttons.
		Menu menu = Add<Menu>(Obj("Menu"), m => m.menuObj = menuObj);
		Btns(menuObj, menu, "MenuBtnResponse", "Play", "Game1", "Game2", "Rate", "Share", "Set", "Exit", "More", "GetFreeCoins", "SignBtn");
		menu.BigGiftPacksBtn8 = Btn("BigGiftPacksBtn8", menuObj, menu, "MenuBtnResponse");
		menu.BigGiftPacksBtn4 = Btn("BigGiftPacksBtn4", menuObj, menu, "MenuBtnResponse");

		GameObject loading = Label("Loading", null, "Loading...").gameObject;
		loading.SetActive(false);
		// Loading is put on the overlay itself, so loadingObj is its own object and LoadingDone
		// hides it.
		Add<Loading>(loading, l => l.loadingObj = loading);

		GameObject level = Obj("LevelScreen", null, false);
		// LevelS is added inside the call, before the Play button is made as the screen's child.
		// Because the screen starts inactive, "LevelScreen/Play" can be found only after
		// ShowLevelS(true).
		Btn("Play", level, Add<LevelS>(level, l => l.levelObj = level), "LevelBtnResponse");

		GameObject exchangeObj = Obj("ExchangeDialog", null, false);
		// Exchange's input is the Code label inside the dialog. The ExchangeCode button on the
		// menu calls ShowExchange.
		Exchange exchange = Add<Exchange>(Obj("ExchangeUI"), e => { e.exchangeObj = exchangeObj; e.input = Label("Code", exchangeObj); });
		Btns(exchangeObj, exchange, "ExchangeBtnResponse", "OK", "Exchange");
		Btn("ExchangeCode", menuObj, exchange, "ShowExchange");

		// Passing CommonUI puts the AddCoins button on the menu scene's coins bar.
		CoinShop(commonObj);

		GameObject gifts = Obj("GiftOffers");
		// The array is created inside set so that the loop below can fill it.
		BuyBigGiftPacks packs = Add<BuyBigGiftPacks>(gifts, b => b.awards = new GameObject[3]);
		for (int i = 0; i < 3; i++)
		{
			packs.awards[i] = Label("Offer0" + (i + 1), gifts, "Gift offer 0" + (i + 1)).gameObject;
			// Each offer starts hidden. ShowAward turns on the one whose index equals the
			// AwardType, so AwardType02 shows Offer02, and any offer's Close hides all three.
			packs.awards[i].SetActive(false);
			Btn("Close", packs.awards[i], packs, "GiftBtnResponse");
		}

		GameObject overlay = Label("Waiting", null, "Waiting for the store...").gameObject;
		overlay.SetActive(false);
		// LoadData sits on the overlay itself, so ShowLoadData and HideLoadData toggle it.
		Add<LoadData>(overlay, l => l.loadDataObj = overlay);

		GameObject msgPanel = Obj("MessagePanel", null, false);
		// The TweenAlpha is on the message panel. When its value reaches zero, Program.Faded
		// treats the panel and the Message label under it as hidden.
		Add<ShowMessage>(Obj("ShowMessage"), m => { m.msgPanel = msgPanel; m.guiText = Label("Message", msgPanel); m.ta = new[] { Add<TweenAlpha>(msgPanel) }; });

		GameObject exitObj = Obj("ExitDialog", null, false);
		ExitFps1 exit = Add<ExitFps1>(Obj("ExitFps1"), e => e.exitFps1 = exitObj);
		Label("ExitText", exitObj, "Quit the game?");
		// All three exit buttons call a handler named OnClick on ExitFps1. UIButton delivers it
		// there, apart from the OnClick that a click sends to the button itself.
		Btns(exitObj, exit, "OnClick", "Close", "Rate", "Exit");

		// The NGUI examples: an item database, equipment, drag and drop, and a model that spins.
		GameObject db = Obj("ItemDatabase");
		// Makes four items with ids 0 to 3 and slots 1 to 4, so no item has slot value 0. The
		// level cap grows by ten per item, so Item2 reaches 30.
		Add<InvDatabase>(db, d => { for (int i = 0; i < 4; i++) d.items.Add(new InvBaseItem { id16 = i, name = "Item" + i, slot = (InvBaseItem.Slot)(i + 1), minItemLevel = 1, maxItemLevel = 10 * (i + 1) }); });
		GameObject equipment = Obj("Equipment");
		Add<EquipItems>(equipment, e => e.itemIDs = new[] { 0, 2, 9 });
		// InvEquipment is added to the Equipment object inside the set, so EquipItems and
		// InvEquipment share it, and Program.Show lists that object's equipped items.
		Add<EquipRandomItem>(Obj("RandomItem"), e => e.equipment = Add<InvEquipment>(equipment));
		// Placed sits under an inactive Prefabs root, so the prefab itself stays hidden and cannot
		// be found.
		GameObject placed = Obj("Placed", Obj("Prefabs", null, false));
		Add<ExampleDragDropItem>(Obj("DragItem"), d => d.prefab = placed);
		Add<ExampleDragDropSurface>(Obj("Surface"), s => s.rotatePlacedObject = true);
		Add<SpinWithMouse>(Obj("Spinner"));
	}

	/// <summary>The coin shop, opened by an AddCoins button on the given coins bar, and the new player's gift that its Close shows.</summary>
	static void CoinShop(GameObject bar)
	{
		// The shop starts inactive. ShopCoinsUI sits on a separate object and keeps the shop as
		// shopCoinsUI.
		GameObject coinShop = Obj("CoinShop", null, false);
		ShopCoinsUI shopCoins = Add<ShopCoinsUI>(Obj("ShopCoinsUI"), s => s.shopCoinsUI = coinShop);
		// Each of the six item objects gets a child named buy, so commands address them as
		// item1/buy to item6/buy.
		for (int i = 1; i <= 6; i++) Btn("buy", Obj("item" + i, coinShop), shopCoins, "ShopCoinsBtnResponse");
		Btn("Close", coinShop, shopCoins, "ShopCoinsBtnResponse");
		Btn("AddCoins", bar, shopCoins, "ShowShopCoins");

		// CoinShop runs once per scene, so the menu and play scenes each get their own gift panel
		// and NewPGiftUI.
		GameObject gift = Label("NewPlayerGift", null, "New player gift!").gameObject;
		gift.SetActive(false);
		Btn("Close", gift, Add<NewPGiftUI>(gift, g => g.giftObj = gift), "GiftBtnResponse");
	}

	/// <summary>
	/// The position of each name is that gun's index in GameResR.weapons.
	/// </summary>
	static readonly string[] weaponModels = { "v_pistol", "v_spas12ex2_2", "v_rifle", "v_sniper", "v_sfgun", "v_m249", "v_battle", "v_heavy", "v_grenade" };
	static readonly string[] animations = { "idle", "draw", "reload", "shoot1", "shootfast", "pullpin", "throw", "deploy" };

	static void BuildPlay()
	{
		// The templates sit under an inactive root. GameManagerR clones them and activates the
		// clones.
		GameObject prefabs = Obj("Prefabs", null, false);
		GameObject games = Obj("Games");
		games.tag = "Games";
		Add<GamePlayR>(games);
		Add<GameResR>(games, r =>
		{
			r.weapons = Array.ConvertAll(weaponModels, name =>
			{
				GameObject gun = Obj(name, prefabs);
				Animation anim = Add<Animation>(gun);
				// The clips carry only a length: idle lasts 2 seconds and every other animation 1.
				foreach (string clip in animations) anim.AddClip(new AnimationClip(clip == "idle" ? 2f : 1f), clip);
				Add<SniperAnim>(gun, s => s.gun = gun);
				Add<Spas12ex2SoundController>(gun, s => { s.Shoot = Clip("shot", 0.4f); s.clipin = Clip("clip_in", 0.3f); s.clipout = Clip("clip_out", 0.3f); s.boltpull = Clip("bolt_pull", 0.4f); });
				return gun;
			});
			r.maps = new GameObject[4];
			// Map1 to Map4 sit at indices 0 to 3, matching GameManagerR's curMapIndex - 1.
			for (int i = 0; i < 4; i++) r.maps[i] = Obj("Map" + (i + 1), prefabs);
			r.decoy = Obj("Decoy", prefabs);
		});
		Add<GameSoundResPlayR>(games, r => r.surroundings2 = new[] { Clip("wind", 3f), Clip("crows", 2f), Clip("siren", 4f) });
		Add<MoveR>(games);
		Add<EffectsManagerR>(games);
		Add<ArmR>(games);

		GameObject player = Obj("Player");
		// GameManagerR.SetPlayerPosition finds this object by the Player tag, and Program.Show
		// prints it by the same tag.
		player.tag = "Player";
		Add<SmoothMouseLook>(player);
		GameObject eye = Obj("Camera", player);
		eye.tag = "MainCamera";
		Add<Camera>(eye);

		Add<GameSoundManagerPlay>(Obj("Ambience"));
		GameObject playUI = Obj("PlayUI");
		Add<PlayUI>(playUI, p => p.coins = Label("PlayCoins", playUI));
		// Here AddCoins lands on the play scene's bar under PlayUI.
		CoinShop(playUI);
	}
}
