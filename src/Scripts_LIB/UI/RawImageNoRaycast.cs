/*
 * RawImage that never reports a raycast hit, so clicks pass through to whatever is behind it.
 */
using UnityEngine;
using UnityEngine.UI;
public class RawImageNoRaycast : RawImage 
{
    public override bool Raycast(Vector2 sp, Camera eventCamera)
    {
        return false;
    }
}
