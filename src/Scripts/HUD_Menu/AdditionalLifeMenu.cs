/*
 * Runs the continue-after-game-over offer: a radial timer counts down, and the player can spend
 * one medal to continue or let it run out. Update drains _time from 1 to 0 over
 * CONST.ADDITIONAL_LIFE_TIME seconds and calls Lose when it reaches zero. If the player has no
 * medal, the game is paused and an alert offers a purchase through WaitMenu. A successful purchase
 * adds the medals, spends one and continues; a failed one ends in Lose.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AdditionalLifeMenu : BaseMenu
{
    public Image timer;

    float _time;

    public WaitMenu waitMenu;

    public override void SetActive(bool value)
    {
        base.SetActive(value);
        if (value)
        {
            // Restarting the countdown each time the menu opens; a zero or negative _time leaves
            // Update idle.
            _time = 1f;
        }
    }

    public void Continue()
    {
        SetActive(false);

        ApplicationStatistics.ClickBuyContinue(GameLogic.levelLocationNumber);
        if (Upgrade.SpendMedals(1))
        {
            ApplicationStatistics.BoughtContinue("Shop", GameLogic.levelLocationNumber);
            
            GameLogic.ContinueAfterGameOver();
        }
        else
        {
            GameLogic.Pause();
            // The alert's button index decides the path: 1 buys, and any other button unpauses and
            // loses.
            Debug.Log(AMAlerts.Show(
                    LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_MEDAL_CAPTION),
                    LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_MEDAL_TEXT),
                    new string[] { LocalizedTexts.GetValue(TEXT_ID.CANCEL), LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON) },
                    delegate (int index) {
                        if (index == 1)
                        {
                            Action<bool, int> callback = delegate (bool success, int value1)
                            {
                                if (success)
                                {
                                    waitMenu.SetActive(false);

                                    // The purchased item number, minus 18, indexes the medal price
                                    // table to find how many medals to grant.
                                    int cost = CONST.MEDAL_PRICE[value1 - 18];
                                    Upgrade.AddMedals(cost);
                                    // The medal granted by the purchase is spent right away, the
                                    // same as the direct path above.
                                    Upgrade.SpendMedals(1);
                                    ApplicationStatistics.BoughtContinue("Shop", GameLogic.levelLocationNumber);

                                    GameLogic.UnPause();
                                    GameLogic.ContinueAfterGameOver();
                                }
                                else
                                {
                                    // A failed purchase shows an error, and dismissing it ends the
                                    // game.
                                    waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST_FAIL), false, true, false, this, delegate (bool result) { Lose(); });
                                }
                            };

                            waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_WAIT), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST), true, false, false, this, null);

                            waitMenu.BuyItem(APvDZ_ITEM.STACK, callback);
                        }
                        else
                        {
                            GameLogic.UnPause();
                            Lose();
                        }
                    }));
        }
    }

    public override void Update()
    {
        base.Update();

        if (_time > 0f)
        {
            // With ADDITIONAL_LIFE_TIME at 5, _time falls by 0.2 per second, so after 2.5 s it is
            // 0.5 and the fill is 0.5.
            _time -= Time.deltaTime / CONST.ADDITIONAL_LIFE_TIME;

            if (_time <= 0f)
            {
                Lose();
            }

            timer.fillAmount = 1f - _time; 
        }
    }

    void Lose()
    {
        SetActive(false);
        GameLogic.UnPause();
        GameLogic.GameOver(false);
    }

    /// <summary>
    /// Left empty so that the back button cannot close this menu; the player must continue or wait.
    /// </summary>
    public override void ClickBackButton()
    {
    }

}
