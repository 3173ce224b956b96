/*
 * Adapts 3D collider objects to the 2D input callbacks. Each Vector2 overload converts the input
 * position to a screen point, casts a camera ray and forwards to the Ray overload. Press claims
 * the touch when CanProcess allows it and the ray hits this object's collider within 100 units.
 * Move and Stay continue only while CanProcess holds, and Release resets.
 */
using UnityEngine;

public class InputElementBase3D : InputElementBase
{
    public override PRIORITY priority
    {
        get
        {
            return PRIORITY.NO;
        }
    }

    public virtual bool HitTest(Ray ray)
    {
        RaycastHit r;
        // On a miss the hit result keeps its default, null collider, so comparing it to ours
        // doubles as the hit check.
        collider.Raycast(ray, out r, 100);
        return r.collider == collider;
    }

    /// <summary>
    /// Компонент интерфейса, вернувший данный метод, вызовит методы Move, Stay и Release до того, как вызов хотя бы одного из них вернёт false
    /// </summary>
    public virtual InputElementBase Press(Ray ray)
    {
        // The collider check comes before HitTest, so objects without a collider never claim a
        // press.
        if(CanProcess() && collider && HitTest(ray))
            return this;
        return null;
    }

    public virtual bool Move(Ray ray)
    {
        return CanProcess();
    }

    public virtual bool Stay(Ray ray)
    {
        return CanProcess();
    }

    public virtual void Release(Ray ray)
    {
        Reset();
    }

    static Vector3 InputToScreen(Vector2 input)
    {
        // Reverses the input mapping: divides by pixelSize and shifts by half of dimentions to get
        // the point for ScreenPointToRay.
        return input/InputManager.pixelSize + InputManager.dimentions*0.5f;
    }

    public override InputElementBase Press(Vector2 position)
    {
        // Every 2D callback goes through InputManager.CAMERA, so that camera decides which
        // colliders a touch can reach.
        return Press(InputManager.CAMERA.ScreenPointToRay(InputToScreen(position)));
    }

    public override bool Move(Vector2 position)
    {
        return Move(InputManager.CAMERA.ScreenPointToRay(InputToScreen(position)));
    }

    public override bool Stay(Vector2 position)
    {
        return Stay(InputManager.CAMERA.ScreenPointToRay(InputToScreen(position)));
    }

    public override void Release(Vector2 position, Vector2 speed)
    {
        Release(InputManager.CAMERA.ScreenPointToRay(InputToScreen(position)));
    }
}
