/*
 * A colored button built on IF_Image1x3 whose press, drag and release work like the other colored
 * buttons, but with no disabled state and no popup flag. On a click the menu is activated without
 * a popup argument, and menuID is never stored when the handler declines.
 */
using UnityEngine;

public class IF_ButtonColor1x3 : IF_Image1x3
{
    public int value;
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
        // There is no disabled check, so any hit inside the rectangle that no child claimed
        // captures the press.
        if(gameObject.activeInHierarchy && resolve == null && HitTest(position))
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
                SetColor(_over ? colorOver : color);
            }
            return true;
        }
        return false;
    }

    public override void Release(Vector2 position, Vector2 speed)
    {
        // The click runs only if the pointer was still over the button at release; either way the
        // resting color is restored.
        if(_over)
        {
            _over = false;
            SetColor(color);
            // When the handler returns false nothing further happens here.
            if(IF_Interface.Click != null && IF_Interface.Click(action, value) || IF_Interface.Click == null)
                IF_Menu.Activate(menuID);
        }
        SetColor(color);
        base.Release(position, speed);
    }
}
