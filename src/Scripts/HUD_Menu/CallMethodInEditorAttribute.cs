using UnityEngine;

/// <summary>
/// Marker attribute with no data; it only tags a field for editor code.
/// </summary>
public sealed class CallMethodInEditorAttribute : PropertyAttribute
{
    public CallMethodInEditorAttribute() {}
}
