/*
 * Shows two purchasable power-ups and buys one with coins. When coins fall short, it offers the
 * smallest coin pack that covers the shortfall and retries after that purchase. Show picks which
 * pair of shop items to display and keeps the caller's callback. A successful buy closes the menu
 * and reports true. Backing out, declining the offer or a failed pack purchase reports false.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BuyPowerupMenu : BaseMenu
{
    [Serializable]
    public class Slot
    {
        public Image icon;
        public Text caption;
        public Text description;
        public Text price;
    }

    public Slot[] slots;
    public Text coinsCount;
    public Sprite[] powerupSprites;

    /// <summary>
    /// The caller's result callback; it may be null, in which case the menu stays open after a buy.
    /// </summary>
    Action<bool> _callback;

    int _startIndex;

    public WaitMenu waitMenu;
    public SuccessMenu successMenu;

    public void Show(int powerup, BaseMenu backMenu, Action<bool> callback = null)
    {
        OpenWithBack(backMenu);
        _callback = callback;
        // Picks the pair: powerup 1 gives _startIndex 1, so the slots show FIRST_AID+2 and +3 and
        // sprites 2 and 3.
        _startIndex = 2 - powerup;

        for (int i = 0; i < 2; i++)
        {
            string[] lines = ShopDesc.list[(int)SHOP_ITEM.FIRST_AID + i + _startIndex * 2].description[(int) Localization_APvDZ.language].Split('\n');
            slots[i].caption.text = lines[0];
            slots[i].description.text = lines[1];
            slots[i].price.text = ShopDesc.list[(int)SHOP_ITEM.FIRST_AID + i + _startIndex * 2].price;
            slots[i].icon.sprite = powerupSprites[i + _startIndex * 2];
        }

        this.coinsCount.text = Upgrade.GetCoins().ToString();
    }



    public override void ClickBackButton()
    {
        base.ClickBackButton();
        if (_callback != null)
        {
            _callback(false);
        }
    }

    public void Buy(int value)
    {
        // Turns the slot number into a shop index using the pair chosen in Show.
        BuyPowerup(value + _startIndex * 2);
    }

    bool _BuyPowerup(int value)
    {
        int price = CONST.PRICE_SPEC[value];
        if (Upgrade.SpendCoins(price))
        {
            for (int i = 0; i < 3; i++)
            {
                // POWERUP_ADD_COUNT holds 7 entries per power-up type, so type i receives the
                // amount at i*7 + value.
                Upgrade.AddSpec(i, CONST.POWERUP_ADD_COUNT[i * 7 + value]);
            }
            this.coinsCount.text = Upgrade.GetCoins().ToString();

            if (_callback != null)
            {
                // Calls the base close, not this class's override, so the callback is not also
                // fired with false.
                base.ClickBackButton();
                _callback(true);
            }
            return true;
        }

        return false;
    }

    void BuyPowerup(int value)
    {
        // Only when paying in coins fails does it offer a coin pack, passing _BuyPowerup to retry
        // once coins are added.
        if (!_BuyPowerup(value)) BuyPlantOrPowerup(value, CONST.PRICE_SPEC[value], _BuyPowerup);
    }

    void BuyPlantOrPowerup(int value, int price, Func<int, bool> buyFunc)
    {
        // Holds the coin shortfall that the pack must cover.
        int needConins = price - Upgrade.GetCoins();

        for (int i = 0; i <= 4; i++)
        {
            // Packs 0 to 4 are checked in order and the first one with PRICE_COINS[i] at or above
            // the shortfall is offered. If none is large enough, no dialog is shown.
            if (needConins <= CONST.PRICE_COINS[i])
            {
                
                // The localized template is split on newlines into four pieces, and the shortfall
                // and pack size are placed between them.
                string[] arrStr = LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_TEXT).Split('\n');
                waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_CAPTION),
                    arrStr[0] + needConins.ToString() + arrStr[1] + '\n' + arrStr[2] + CONST.PRICE_COINS[i].ToString() + arrStr[3],
                    false, true, true, this, delegate (bool ok) { if (ok)
                    {
                        Action<bool, int> callbackpp = delegate (bool success, int value1)
                        {
                            if (success)
                            {
                                waitMenu.SetActive(false);

                                int cost = CONST.PRICE_COINS[value1];
                                Upgrade.AddCoins(cost);
                                // Retries the original purchase now that the pack's coins are
                                // added.
                                buyFunc(value);
                            }
                            else
                            {
                                waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST_FAIL), false, true, false, this, delegate (bool result)
                                {
                                    if (_callback != null)
                                    {
                                        base.ClickBackButton();
                                        _callback(false);
                                    }
                                });
                            }
                        };

                        waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_WAIT), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST), true, false, false, this, null);

                        // The pack index doubles as the store item ID.
                        waitMenu.BuyItem((APvDZ_ITEM) i, callbackpp);
                    }
                    else if (_callback != null)
                {
                    base.ClickBackButton();
                    _callback(false);
                } });
                break;
            }
        }
    }
}
