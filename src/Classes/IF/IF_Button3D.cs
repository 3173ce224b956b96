/*
 * A 3D button that tracks whether the pointer is over its collider between press and release, and
 * clicks when released while still over it. Press relies on the base ray hit test and sets the
 * over flag. Move flips that flag as the ray enters or leaves the collider. Release clicks only if
 * the flag is still set, then resets through the base. ClickEsc fakes a press and release when the
 * button is flagged for escape.
 */
using UnityEngine;

public class IF_Button3D : InputElementBase3D
{
    public int value;
    public bool popup;
    public bool ESC;

    public IF_ACTION action = IF_ACTION.NONE;
    public IF_MENU_ID menuID = IF_MENU_ID.NONE;

    protected bool _disabled;
    protected bool _over;

    /// <summary>
    /// Компонент интерфейса, вернувший данный метод, вызовит методы Move, Stay и Release до того, как вызов хотя бы одного из них вернёт false
    /// </summary>
    public override InputElementBase Press(Ray ray)
    {
        // The base returns this only when CanProcess allows it and the ray hits this object's
        // collider.
        InputElementBase resolve = base.Press(ray);
        if(resolve != null)
            _over = true;
        return resolve;
    }

    public override bool Move(Ray ray)
    {
        if(base.Move(ray))
        {
            // XOR is true only when the hit state and the flag disagree, so the flag toggles just
            // on entering or leaving.
            if(HitTest(ray) ^ _over)
                _over = !_over;
            
            return true;
        }
        return false;
    }

    public override void Release(Ray ray)
    {
        // A disabled component or inactive object skips the click and only runs the base reset.
        if(!enabled || !gameObject.activeInHierarchy)
        {
            base.Release(ray);
            return;
        }
        if(_over)
        {
            _over = false;
            Click();
        }
        base.Release(ray);
    }

    protected virtual bool Click()
    {
        // The menu is activated when no handler is set or the handler returns true; otherwise a
        // non-NONE menuID is only stored in IF_Interface.menuID.
        if(IF_Interface.Click != null && IF_Interface.Click(action, value) || IF_Interface.Click == null)
        {   //если обработчика не существует или его вызов вернул true
            IF_Menu.Activate(menuID, popup);
            return true;
        }
        if(menuID != IF_MENU_ID.NONE)
            IF_Interface.menuID = menuID;
        return false;
    }

    public void SetDisable(bool value)
    {
        if(value ^ _disabled)
        {
            _disabled = value;
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public void ClickEsc()
    {
        if(!enabled || !gameObject.activeInHierarchy || !ESC || _disabled)
            return;
        // Setting the flag first sends Release down the click path; Release itself only passes the
        // ray on to the base.
        _over = true;
        Release(new Ray(Vector3.zero, Vector3.zero));
    }
}
