/*
 * Handles the item shop's buttons by turning a button name into a bundle purchase. A bundle adds
 * fixed amounts of grenades, gloves, armor, decoys and medical items and selects the bought tier
 * as current. Coins are charged through Shop.Buy, and the props are granted only when that call
 * reports a bundle bought. A static reference to the live instance is set on wake and cleared on
 * destroy.
 */
using UnityEngine;

public class ShopUI : MonoBehaviour {
	public static ShopUI shopUIScript;

	//被封装的商店对象
	public GameObject shopObj;//主要

	void Awake(){
		shopUIScript = this;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void ShopBtnResponse(){//响应商店
		string btnName = BtnClick.btnname;
		if (btnName.StartsWith ("buy")) {
			// Buttons are named "buy1" to "buy4", and the digit picks the bundle; any other number
			// falls through the switch and buys nothing.
			int idx = int.Parse(btnName.Replace("buy", string.Empty));
			switch(idx) {
				case 1:
				{
					// With a count of 1, Shop.Buy returns 1 only when the full price is covered;
					// with fewer coins its partial quantity rounds down to 0, so nothing is
					// granted.
					int count=Shop.Buy(1, 20000);
					if(count>0){
						PropR prop = GameR.propManager.getGrenade(2);
						// Each amount is added to the existing stock rather than replacing it.
						prop.setCount(prop.count+10, false);
						GameR.propManager.setCurSelectedGrenade(2);
						prop = GameR.propManager.getGlove(2);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedGlove(2);
						prop = GameR.propManager.getArmor(2);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedArmor(2);
						prop = GameR.propManager.getDecoy();
						prop.setCount(prop.count+5, false);
						prop = GameR.propManager.getMedical();
						prop.setCount(prop.count+10, false);
					}
					break;
				}
				case 2:
				{
					int count=Shop.Buy(1, 15000);
					if(count>0){
						PropR prop = GameR.propManager.getGrenade(1);
						prop.setCount(prop.count+10, false);
						GameR.propManager.setCurSelectedGrenade(1);
						prop = GameR.propManager.getGlove(1);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedGlove(1);
						prop = GameR.propManager.getArmor(1);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedArmor(1);
						prop = GameR.propManager.getDecoy();
						prop.setCount(prop.count+5, false);
						prop = GameR.propManager.getMedical();
						prop.setCount(prop.count+10, false);
					}
					break;
				}
				case 3:
				{
					int count=Shop.Buy(1, 10000);
					if(count>0){
						// Bundles 3 and 4 both use tier 0 items; bundle 4 costs half as much and
						// gives fewer of each.
						PropR prop = GameR.propManager.getGrenade(0);
						prop.setCount(prop.count+10, false);
						GameR.propManager.setCurSelectedGrenade(0);
						prop = GameR.propManager.getGlove(0);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedGlove(0);
						prop = GameR.propManager.getArmor(0);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedArmor(0);
						prop = GameR.propManager.getDecoy();
						prop.setCount(prop.count+5, false);
						prop = GameR.propManager.getMedical();
						prop.setCount(prop.count+10, false);
					}
					break;
				}
				case 4:
				{
					int count=Shop.Buy(1, 5000);
					if(count>0){
						PropR prop = GameR.propManager.getGrenade(0);
						prop.setCount(prop.count+5, false);
						GameR.propManager.setCurSelectedGrenade(0);
						prop = GameR.propManager.getGlove(0);
						prop.setCount(prop.count+2, false);
						GameR.propManager.setCurSelectedGlove(0);
						prop = GameR.propManager.getArmor(0);
						prop.setCount(prop.count+2, false);
						GameR.propManager.setCurSelectedArmor(0);
						prop = GameR.propManager.getDecoy();
						prop.setCount(prop.count+2, false);
						prop = GameR.propManager.getMedical();
						prop.setCount(prop.count+5, false);
					}
					break;
				}
			}
		}
	}
	public void ShowShop( bool bShow){
		if(bShow){//show
			shopObj.SetActive(true);
		}else{
			shopObj.SetActive(false);
		}
	}
	void OnDestroy(){
		// Clearing the static reference keeps callers from reaching a destroyed instance through
		// it.
		shopUIScript = null;
		print("Weapon UI Destroy");
	}
}
