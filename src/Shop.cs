/*
 * Deducts coins from the shared player record for a purchase of count items at a fixed price, and
 * returns how many items were actually paid for. When the player cannot afford all of them, both
 * methods sell as many whole items as the coins cover instead of failing. Buy reports the spend
 * through the shared message popup. Buy2 stays silent on success and refreshes the common UI
 * instead.
 */
using UnityEngine;
using LitJson;

// 商店购买
public class Shop
{
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }


    // 购买
    public static int Buy(int count, int price)
    {
        if (price <= 0) return 0;
        int needCoins = count * price;
        int hasCoins = PlayerRManager.player.coins;
        if (hasCoins >= needCoins)
        {
            PlayerRManager.player.setCoins(hasCoins - needCoins);
            ShowMessage.msg.showMsg(string.Format(GameR.CharDictionary["buySuccess"], needCoins));
            return count;
        }
        else
        {
            // Integer division rounds down to the affordable quantity: count 3, price 100 and
            // coins 250 give ncount 2, so 200 coins are taken and 2 is returned.
            int ncount = hasCoins / price;
            if (ncount > 0)
            {
                PlayerRManager.player.setCoins(hasCoins - ncount * price);
                ShowMessage.msg.showMsg(string.Format(GameR.CharDictionary["buySuccess"], (ncount * price)));
                return ncount;
            }
            else
            {
                ShowMessage.msg.showMsg(GameR.CharDictionary["noCoins"]);
                return 0;
            }
        }
    }

    public static int Buy2(int count, int price)
    {
        if (price <= 0) return 0;
        int needCoins = count * price;
        int hasCoins = PlayerRManager.player.coins;
        if (hasCoins >= needCoins)
        {
            PlayerRManager.player.setCoins(hasCoins - needCoins);
            // Skipped when the common UI singleton is not set.
            if (CommonUI.commonUIScript)
                CommonUI.commonUIScript.UpdateCommon();
            return count;
        }
        else
        {
            int ncount = hasCoins / price;
            if (ncount > 0)
            {
                PlayerRManager.player.setCoins(hasCoins - ncount * price);
                if (CommonUI.commonUIScript)
                    CommonUI.commonUIScript.UpdateCommon();
                return ncount;
            }
            else
            {
                ShowMessage.msg.showMsg(GameR.CharDictionary["noCoins"]);
                return 0;
            }
        }
    }
}
