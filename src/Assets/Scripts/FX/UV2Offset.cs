/*
 * Scrolls a material's texture offset by speed once every count+1 fixed steps, wrapping x above 1
 * back by one and y below 0 to 0.66666.
 */
using UnityEngine;

public class UV2Offset : MonoBehaviour {

  public Vector2 speed = Vector2.zero;
  public Material mat;
  private Vector2 _offset = Vector2.zero;
  
  public int count = 10;
  private int _frame = 0;

  public void Start()
  {
    _offset = mat.mainTextureOffset;
  }

  public void FixedUpdate() {
    if (++_frame > count) {
      _frame = 0;
      _offset += speed;
      if (_offset.y < 0f) _offset.y = 0.66666f;
      if (_offset.x > 1f) _offset.x--;
      mat.mainTextureOffset = _offset;
    }
  }
}
