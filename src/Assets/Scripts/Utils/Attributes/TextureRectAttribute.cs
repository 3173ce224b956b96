/*
 * A data-less PropertyAttribute, allowed once per field, that an editor property drawer can
 * target.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public sealed class TextureRectAttribute : PropertyAttribute
{
    #region Constructor
    public TextureRectAttribute()
    {
    }
    #endregion
}
