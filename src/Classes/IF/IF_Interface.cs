/*
 * Root of the 2D interface. Init sizes each child IF_Menu and lays out the elements under it from
 * a zero center, and Start or a level load activates the menu held in the static menuID. Input
 * goes only to the open popup if there is one, otherwise to the active menu. Press returns the
 * first child element that claims the touch, while ClickEsc and ScrollWheel reach every child
 * element of that menu. The static Click delegate and menuID are shared with the buttons, which
 * call the delegate on a click and write menuID when it declines.
 */
using UnityEngine;

public class IF_Interface : InputElementBase
{
    /// <summary>
    /// Global click handler consulted by the buttons; when it returns false they skip activating
    /// their menu.
    /// </summary>
    public static ClickDelegate Click;
    /// <summary>
    /// Menu to show on Start and after each level load; it starts at SPLASH, and buttons overwrite
    /// it when the handler declines a click.
    /// </summary>
    public static IF_MENU_ID menuID = IF_MENU_ID.SPLASH;
    public AudioClip[] clickSound;
    public AudioSource clickSource;
    public EarhtQuakeButton earthQuake;
    public IF_Menu fadeMenu;
    public IF_Text[] levelNumber;
    public SpecialButton[] specButton;
    public HintBack[] specHint;
    public IF_ImageMulti1x1[] tempUpgradePlantIcon;

    public virtual void Init(Vector2 size)
    {
        foreach(Transform child in transform)
        {
            IF_Menu menu = child.GetComponent<IF_Menu>();
            if(menu != null)
            {
                // The menu is sized before its elements are laid out.
                menu.Init(size);

                foreach(Transform pchild in child)
                {
                    IF_ElementSized elem = pchild.GetComponent<IF_ElementSized>();
                    if(elem != null)
                        elem.Init(Vector2.zero, size, 0);
                }
            }
        }
    }

    public virtual bool SetHint(int index) { return false; }
    public virtual void AfterUpgrade() { }
    public virtual void SetBoss(BOSS_TYPE bossType) { }
    public virtual void SetProgress(float value) { }
    public virtual void ShowGotAchievement() { }

    public virtual void ClickSound(int soundId = 0)
    {
        // A negative id stops playback, while a non-negative id indexes clickSound directly.
        if(soundId >= 0)
        {
            clickSource.clip = clickSound[soundId];
            clickSource.Play();
        }
        else
            clickSource.Stop();
    }

    public virtual void Start()
    {
        // Shows the menu pending in menuID, which is SPLASH unless it was changed before Start.
        IF_Menu.Activate(menuID);
    }

    public virtual void OnLevelWasLoaded(int value)
    {
        IF_Menu.Activate(menuID);
    }
	
    public override PRIORITY priority
    {
        get
        {
            return PRIORITY.INTERFACE;
        }
    }

    /// <summary>
    /// Компонент интерфейса, вернувший данный метод, вызовит методы Move, Stay и Release до того, как вызов хотя бы одного из них вернёт false
    /// </summary>
    public override InputElementBase Press(Vector2 position)
    {
        IF_Menu menu;

        // A popup takes all input over the menu beneath it; with neither set, the touch is not
        // claimed.
        if(IF_Menu.activePopup != null)
            menu = IF_Menu.activePopup;
        else if(IF_Menu.active != null)
            menu = IF_Menu.active;
        else
            return null;

        // Only direct children of the menu are asked, and deeper elements are reached through
        // their own Press recursion.
        foreach(Transform child in menu.transform)
        {
            InputElementBase element = child.GetComponent<IF_ElementSized>();
            if(element != null)
            {
                element = element.Press(position);
                if(element != null)
                    return element;
            }
        }
        return null;
    }

    public void ClickEsc()
    {
        IF_Menu menu;

        if(IF_Menu.activePopup != null)
            menu = IF_Menu.activePopup;
        else if(IF_Menu.active != null)
            menu = IF_Menu.active;
        else
            return;

        // Escape is broadcast to every element of the current popup or menu, not stopped at the
        // first one.
        foreach(Transform child in menu.transform)
        {
            IF_ElementSized element = child.GetComponent<IF_ElementSized>();
            if(element != null)
                element.ClickEsc();
        }
    }

    public void ScrollWheel(float scrollWheel)
    {
        IF_Menu menu;

        if(IF_Menu.activePopup != null)
            menu = IF_Menu.activePopup;
        else if(IF_Menu.active != null)
            menu = IF_Menu.active;
        else
            return;

        foreach(Transform child in menu.transform)
        {
            IF_ElementSized element = child.GetComponent<IF_ElementSized>();
            if(element != null)
                element.ScrollWheel(scrollWheel);
        }
    }
}
