/*
 * Keeps the live MenuController in a static field for the static Click and GetMenu, and opens
 * menus[startMenuIndex] on Start. GetMenu needs Awake to have run and returns the first menu of
 * type T, or null.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    public static int startMenuIndex = 0;

    private static MenuController _instance = null;

    public BaseMenu[] menus;

    public AudioSource clickSource;

    public static void Click()
    {
        if(_instance != null) _instance.clickSource.Play();
    }

    public static T GetMenu<T>() where T : BaseMenu
    {
        foreach(BaseMenu menu in _instance.menus)
        {
            if(menu is T) return (T)menu;
        }
        return null;
    }

    public void Awake()
    {
        _instance = this;
    }

    public void Start()
    {
        menus[startMenuIndex].Open();
    }

    public void OnDestroy()
    {
        if(_instance == this) _instance = null;
    }
}
