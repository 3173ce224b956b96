/*
 * UI Graphic that builds no geometry, so it draws nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ImageInvisible : Graphic
{
    protected override void OnFillVBO(List<UIVertex> vbo)
    {
    }
}
