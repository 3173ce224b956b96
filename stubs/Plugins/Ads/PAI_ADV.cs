// Stand-in for PAI_ADV, the game's ad wrapper: no ad is available, nothing is shown.
using UnityEngine;

public static class PAI_ADV
{
    public enum Adv_Type
    {
        Fail_buy
    }

    public static bool NoCBOnResume;

    public static void ShowAdv(Adv_Type type)
    {
        Debug.Log("PAI_ADV.ShowAdv " + type + ": no ad available");
    }
}
