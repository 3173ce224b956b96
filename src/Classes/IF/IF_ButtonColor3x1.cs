/*
 * A colored button built on IF_Image3x1 whose press, drag, release and disable behave as in the
 * single-quad colored button. SetColor recolors the whole mesh as the pointer state changes. A
 * click calls the global handler and then either activates menuID, as a popup if flagged, or
 * stores it in IF_Interface.menuID.
 */
using UnityEngine;

public class IF_ButtonColor3x1 : IF_Image3x1
{
    public int value;
    public bool popup;
    bool _disabled;
    bool _over;
    public Color colorOver = Color.red;
    public Color colorDisabled = Color.grey;

    public IF_ACTION action = IF_ACTION.NONE;
    public IF_MENU_ID menuID = IF_MENU_ID.NONE;

    /// <summary>
    /// Компонент интерфейса, вернувший данный метод, вызовит методы Move, Stay и Release до того, как вызов хотя бы одного из них вернёт false
    /// </summary>
    public override InputElementBase Press(Vector2 position)
    {
        InputElementBase resolve = base.Press(position);
        // The press is claimed only when the object is active, not disabled, unclaimed by children
        // and hit inside the rectangle.
        if(gameObject.activeInHierarchy && !_disabled && resolve == null && HitTest(position))
        {
            resolve = this;
            _over = true;
            SetColor(colorOver);
        }
        return resolve;
    }

    public override bool Move(Vector2 position)
    {
        if(base.Move(position))
        {
            if(HitTest(position) ^ _over)
            {
                _over = !_over;
                // Entering the rectangle again during a drag restores colorOver; leaving it shows
                // the resting color.
                SetColor(_over ? colorOver : color);
            }
            return true;
        }
        return false;
    }

    public override void Release(Vector2 position, Vector2 speed)
    {
        // When the component is disabled or its object inactive, the click is skipped and only the
        // base release runs.
        if(!enabled || !gameObject.activeSelf)
        {
            base.Release(position, speed);
            return;
        }
        if(_over)
        {
            _over = false;
            // The menu is activated when no handler exists or the handler returns true.
            if(IF_Interface.Click != null && IF_Interface.Click(action, value) || IF_Interface.Click == null)
            {   //если обработчика не существует или его вызов вернул true
                IF_Menu.Activate(menuID, popup);
            }
            else if(menuID != IF_MENU_ID.NONE)
                IF_Interface.menuID = menuID;
            // A disabled button keeps colorDisabled rather than the base color.
            if(!_disabled)
                SetColor(color);
        }
        base.Release(position, speed);
    }

    public void SetDisable(bool value)
    {
        // Only an actual change of state rewrites the color; repeated calls with the same value do
        // nothing.
        if(value ^ _disabled)
        {
            _disabled = value;
            SetColor(_disabled ? colorDisabled : color);
        }
    }

    public override void OnDisable()
    {
        // Disabling the component restores the resting or disabled tint, so colorOver is not left
        // showing.
        if(!_disabled)
            SetColor(color);
        else
            SetColor(colorDisabled);
    }
}
