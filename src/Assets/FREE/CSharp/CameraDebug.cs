/*
 * Jitters the camera's local position for a while and forwards its post-render event to one static
 * callback. The latest instance to wake is the target of the static Shake, which saves the rest
 * position only when no shake runs and keeps the longer of the remaining and requested times;
 * LateUpdate counts that time down and returns to the saved position at the end.
 */
using System;
using UnityEngine;

public class CameraDebug : MonoBehaviour
{
    public static Action onPostRenderCallback;
    public float shakeSize = 0.1f;

    private static CameraDebug _this;
    private Vector3 _position;
    private float _shakeTime;

    public void Awake()
    {
        _this = this;
    }

    public void OnDestroy()
    {
        if(_this == this)
            _this = null;
        onPostRenderCallback = null;
    }

    public static void Shake()
    {
        Shake(0.5f);
    }

    /// <summary>
    /// Shakes the camera for the given time
    /// </summary>
    public static void Shake(float time)
    {
        if(_this == null)
            return;
        if(_this._shakeTime <= 0)
            _this._position = _this.transform.localPosition;
        _this._shakeTime = Mathf.Max(_this._shakeTime, time);
    }

    public void LateUpdate()
    {
        if(_shakeTime <= 0)
            return;
        _shakeTime -= Time.deltaTime;
        // Offsets span up to plus or minus shakeSize on x and y.
        transform.localPosition = _shakeTime > 0 ? _position + new Vector3(UnityEngine.Random.value - 0.5f, UnityEngine.Random.value - 0.5f, 0f) * 2f * shakeSize : _position;
    }

    public void OnPostRender()
    {
        if(onPostRenderCallback != null)
            onPostRenderCallback();
    }
}
