/*
 * Mission briefing screen. Setup fills the captions, description, lecturer portrait and icon for a
 * level number and stores its location and level in GameLogic. Play loads the location scene. If
 * no lives remain, Play instead chains popups that refill lives for 2 medals or, without enough
 * medals, buy a medal pack and then try again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BriefingMenu : BaseMenu 
{
    public Text caption;
    public Text missionCaption;
    public Text missionDescription;
    public RawImage missionIcon;
    public GameObject[] missionLecturers;

    private int _number = -1;
    private Briefing _briefing = null;

    public BaseMenu loadingMenu;
    public WaitMenu healthMenu;
    public WaitMenu waitMenu;

    public void Setup(int number)
    {
        _number = number;
        // Level numbers run 30 per location: 47 gives location 1, level 17, and the caption ends
        // in 48.
        _briefing = AllBriefing.list[_number / 30, _number % 30];
        caption.text = LocalizedTexts.GetValue(TEXT_ID.WIN_LOSE_HEADER).Split('\n')[ 0 ] + (_number + 1);
        missionCaption.text = _briefing.lectures[0].caption;
        missionDescription.text = _briefing.lectures[0].text;
        foreach(GameObject go in missionLecturers)
        {
            go.SetActive(false);
        }
        // A negative lecturer value means no lecturer. Otherwise it indexes missionLecturers,
        // after all of them are hidden.
        if((int)_briefing.lecturer >= 0)
        {
            missionLecturers[(int)_briefing.lecturer].SetActive(true);
        }
        missionIcon.texture = Resources.Load("novelty_on_map/icons/" + Briefing.TEXTURE_NAMES[(int)_briefing.lectures[0].deskObject], typeof(Texture)) as Texture;
        
        GameLogic.SetLevelLocationNumber(number % 30, number / 30);
    }

    public void OnDestroy()
    {
        // Clearing the icon reference before UnloadUnusedAssets lets the texture loaded in Setup
        // be freed.
        if(missionIcon != null && missionIcon.texture != null)
        {
            missionIcon.texture = null;
            Resources.UnloadUnusedAssets();
        }
    }

    private void _Play()
    {
        if(Upgrade.GetLifes() > 0)
        {
            loadingMenu.Open();
            // The scene name uses the location number set in Setup.
            Application.LoadLevelAsync("02_back_"+GameLogic.locationNumber);
        }
        else
        {
            healthMenu.Show(string.Empty, string.Empty, false, false, true, this,
                            delegate(bool result)
            {
                if(result)
                {
                    // The refill costs 2 medals. On success _Play runs again and now finds lives.
                    if(Upgrade.SpendMedals(2))
                    {
                        Upgrade.SetMaxLifes();
                        _Play();
                    }
                    else
                    {
                        Debug.Log(AMAlerts.Show(LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_MEDAL_CAPTION),
                                    LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_MEDAL_TEXT),
                                    new string[] {
                            LocalizedTexts.GetValue(TEXT_ID.CANCEL),
                            LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON),
                        },
                        delegate(int index)
                        {
                            // Button 1 is Buy. Cancel calls _Play again, which shows the lives
                            // popup once more.
                            if(index == 1)
                            {
                                
                                Action<bool, int> callback = delegate(bool success, int value1)
                                {
                                    if(success)
                                    {
                                        // value1 minus 18 indexes CONST.MEDAL_PRICE, and 2 of the
                                        // bought medals are taken as the refill cost.
                                        int coins = CONST.MEDAL_PRICE[value1 - 18];
                                        Upgrade.AddMedals(coins - 2);
                                        Upgrade.SetMaxLifes();
                                        _Play();
                                    }
                                    else
                                    {
                                        // error posting
                                        waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL),
                                                      LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST_FAIL),
                                                      false, true, false, this,
                                                      delegate(bool result1)
                                        {
                                            // Lives were not refilled on this path, so _Play
                                            // reopens the lives popup.
                                            _Play();
                                        });
                                    }
                                };
                                
                                // A wait message is shown before the STACK purchase starts, and
                                // the callback above handles both success and failure.
                                waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_WAIT), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST),
                                              true, false, false, this, null);
                                
                                waitMenu.BuyItem(APvDZ_ITEM.STACK, callback);
                            }
                            else
                            {
                                _Play();
                            }
                        }));
                    }
                }
            });
        }
    }

    public void Play()
    {
        _Play();
    }
}
