/*
 * Base for touch targets: each instance joins a shared static list on Awake and leaves it on
 * destroy, and InputManager searches that list when a touch begins. The default handlers accept
 * input only while the component is enabled and its object is active, and release, disable and
 * destroy each clear the touch latch through InputManager.Reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputElementBase : MonoBehaviour
{
    /// <summary>
    /// InputManager asks elements by this value as the numbers 0 to 3, so INTERFACE elements are
    /// asked first and NO last.
    /// </summary>
    public enum PRIORITY { INTERFACE, BONUS, EMENY, NO }

    public static List<InputElementBase> all = new List<InputElementBase>();

    public static void Add(InputElementBase inputElement)
    {
        all.Add(inputElement);
    }

    public static void Remove(InputElementBase inputElement)
    {
        all.Remove(inputElement);
    }

    public virtual void Awake()
    {
        Add(this);
    }

    public virtual void OnDestroy()
    {
        Remove(this);
        Reset();
    }

    public virtual PRIORITY priority
    {
        get { return PRIORITY.NO; }
    }

    protected virtual bool CanProcess()
    {
        return enabled && gameObject.activeSelf;
    }

    public virtual InputElementBase Press(Vector2 position)
    {
        return CanProcess() ? this : null;
    }

    public virtual bool Move(Vector2 position)
    {
        return CanProcess();
    }

    public virtual bool Stay(Vector2 position)
    {
        return CanProcess();
    }

    public virtual void Release(Vector2 position, Vector2 speed)
    {
        Reset();
    }

    public virtual void Reset()
    {
        InputManager.Reset(this);
    }

    public virtual void OnDisable()
    {
        Reset();
    }
}
