/*
 * A PropertyAttribute holding a Type and a ShowDelimitter flag (default true), allowed once per
 * field, that an editor drawer can target.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public sealed class EnumAlphabeticalSortedAttribute : PropertyAttribute
{
	#region Fields
	public Type Type;
	public bool ShowDelimitter = true;
	#endregion

    #region Constructor
    public EnumAlphabeticalSortedAttribute()
    {
    }
    #endregion
}
