/*
 * Base for popups that show a caption, a description and OK or no-buttons, open over a back menu
 * and report the choice to a stored callback; it also forwards purchase and restore requests.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class WaitMenu : BaseMenu
{
    public Text caption;
    public Text description;
    public Image camoline;
    public ButtonOnlyLeft okButton;
    public GameObject[] noButton;

    private Action<bool> _callback;

    public void Show(string caption, string description, bool camoline, bool okButton, bool noButton, BaseMenu backMenu, Action<bool> callback = null)
    {
        if (this.caption != null) this.caption.text = caption;
        if (this.description != null) this.description.text = description;
        if (this.camoline != null) this.camoline.gameObject.SetActive(camoline);
        if (this.okButton != null) this.okButton.gameObject.SetActive(okButton);
        OpenWithBack(backMenu);
        _callback = callback;

        // The two noButton objects are alternatives: entry 0 is active when noButton is true,
        // entry 1 when it is false; both entries must exist.
        for (int i = 0; i < 2; i++)
            if (this.noButton[i] != null)
                this.noButton[i].SetActive(i % 2 == 1 ^ noButton);
    }

    public override void ClickBackButton()
    {
        // Back is ignored while neither entry 0 nor OK is shown; otherwise the menu closes and the
        // callback gets false.
        if (noButton[0].activeSelf || okButton.gameObject.activeSelf)
        {
            base.ClickBackButton();
            if (_callback != null) _callback(false);
        }
    }

    public void Confirm()
    {
        base.ClickBackButton();
        if (_callback != null) _callback(true);
    }

    public void BuyItem(APvDZ_ITEM item, Action<bool, int> buyCallback)
    {
        APvDZ_Purchase.BuyItem(item, (success, value) =>
        {
            // A failed purchase shows an ad before the caller's callback runs.
            if (success == false) PAI_ADV.ShowAdv(PAI_ADV.Adv_Type.Fail_buy);
            buyCallback(success, value);
        });
    }

    public void Restore(Action<bool> restoreCallback)
    {
        APvDZ_Purchase.Restore(restoreCallback);
    }
}
