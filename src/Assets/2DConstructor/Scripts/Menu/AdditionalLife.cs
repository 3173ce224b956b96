/*
 * Counts down from ADDITIONAL_LIFE_TIME while enabled and shows the remaining share on a circle
 * fill. On expiry it sends a SHOP_BUY click with 2 and closes the additional-life menu.
 */
using UnityEngine;

public class AdditionalLife : IF_Container {
    public IF_CircleFill timer;
    private float _time = CONST.ADDITIONAL_LIFE_TIME;

    public void OnEnable() {
        // Resets on each enable, so every showing starts a full countdown.
        _time = CONST.ADDITIONAL_LIFE_TIME;
    }

    public void Update() {
        if (_time > 0) {
            _time -= Time.deltaTime;
            if (_time <= 0) {
                IF_Interface.Click(IF_ACTION.SHOP_BUY, 2);
                IF_Menu.Activate(IF_MENU_ID.ADDITIONAL_LIFE, false);
            }
            timer.SetFill(_time / CONST.ADDITIONAL_LIFE_TIME);
        }
    }
}
