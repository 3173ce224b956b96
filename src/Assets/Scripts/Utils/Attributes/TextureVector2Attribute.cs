/*
 * A data-less PropertyAttribute, limited to one per field, for an editor property drawer to match.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public sealed class TextureVector2Attribute : PropertyAttribute
{
    #region Constructor
    public TextureVector2Attribute()
    {
    }
    #endregion
}
