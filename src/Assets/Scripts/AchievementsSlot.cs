/*
 * A UI row for one achievement; Foldout passes the row's index to the assigned callback and does
 * nothing when none is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AchievementsSlot : MonoBehaviour
{
    public Text caption;

    public Text[] description;

    public Image[] icons;

    public Image foldout;

    public GameObject[] toDisable;

    public int index;

    public Action<int> foldoutCallbak;

    public void Foldout()
    {
        if (foldoutCallbak != null)
        {
            foldoutCallbak(index);
        }
    }
}
