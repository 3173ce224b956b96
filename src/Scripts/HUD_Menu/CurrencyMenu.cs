/*
 * Shows the player's coin and medal counts and keeps them current. Start writes the current values
 * and then subscribes to Upgrade's change events, and OnDestroy unsubscribes so the events no
 * longer call a destroyed menu. Subclasses can override the handlers to change how the numbers are
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyMenu : BaseMenu
{
    public Text coinsCount;
    public Text medalsCount;

    public virtual void Start()
    {
        OnChangeCoins(Upgrade.GetCoins());
        Upgrade.onChangeCoins += OnChangeCoins;

        OnChangeMedals(Upgrade.GetMedals());
        Upgrade.onChangeMedals += OnChangeMedals;
    }

    public virtual void OnDestroy()
    {
        Upgrade.onChangeCoins -= OnChangeCoins;
        Upgrade.onChangeMedals -= OnChangeMedals;
    }

    protected virtual void OnChangeCoins(int value)
    {
        this.coinsCount.text = value.ToString();
    }

    protected virtual void OnChangeMedals(int value)
    {
        this.medalsCount.text = value.ToString();
    }

}
