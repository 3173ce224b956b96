/*
 * Overrides the colored button's press to return null, so it never captures a touch.
 */
using UnityEngine;

public class EarhtQuakeButton : IF_ButtonColor1x1
{
    public override InputElementBase Press(Vector2 position)
    {
        return null;
    }
}
