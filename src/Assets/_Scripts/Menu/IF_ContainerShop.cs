/*
 * Lays the IF_ButtonShop entries out as a vertical list that scrolls by drag, fling, mouse wheel
 * or a thumb element at pos. Move, Release and ScrollWheel change offsetList or _speed, and each
 * frame Update clamps the offset, stacks the entries and places the thumb. A tap passes Release to
 * the tapped entry, collapses the expanded one kept in _old and scrolls a newly expanded entry
 * into view.
 */
using UnityEngine;

using System.Collections.Generic;

[AddComponentMenu("Interface/Container/Container_Shop_Dynamic")]
public class IF_ContainerShop : IF_Container
{
    public IF_ButtonShop[] list;
    public Transform pos;
    /// <summary>
    /// Its HitTest starts thumb dragging in Press.
    /// </summary>
    private IF_ElementSized _scroller;
    public float offsetList = 0.0f;
    /// <summary>
    /// Entry that OnEnable opens; OnDisable resets it to -1.
    /// </summary>
    public int clck = -1;
	
	private bool _isScrolling = false;
	private float _speed = 0.0f;

    private Vector2 _oldPosition = Vector2.zero;

    private bool _wasMove = false;

    private IF_ButtonShop _old = null;

    public override void Init(Vector2 center, Vector2 size, int depth)
    {
        AfterUpgrade();
        base.Init(center, size, depth);
        _scroller = pos.GetComponent<IF_ElementSized>();
    }

    public void AfterUpgrade()
    {
        for (int i = 0; i < list.Length; ++i)
        {
            list[i].OnEnableM();
        }
        // Entries named Element_F and Element_T are destroyed once their PlayerPrefs key exists,
        // and list keeps only the rest.
        List<IF_ButtonShop> kept = new List<IF_ButtonShop>();
        for (int i = 0; i < list.Length; ++i)
        {
            if ((list[i].gameObject.name == "Element_F" && PlayerPrefs.HasKey("apvdz_fb_like")) || (list[i].gameObject.name == "Element_T" && PlayerPrefs.HasKey("apvdz_tw_follow")))
            {
                Destroy(list[i].gameObject);
            }
            else
            {
                kept.Add(list[i]);
            }
        }
        list = kept.ToArray();
    }

    public void Update()
    {
        // Damping is 5% per frame, so it depends on frame rate.
        _speed *= 0.95f;
        offsetList += _speed * Time.deltaTime;
        // Ten collapsed entries give -(0.94 - 3.34 + 8.82) = -6.42; an expanded _old uses its full
        // height instead of 0.94.
        float lowborder = -(((_old != null && _old.isSmall > 0.5f) ? _old.size.y : 0.94f ) - 3.34f + (list.Length - 1) * 0.98f);
        offsetList = Mathf.Clamp(offsetList, lowborder, 0.0f);
        // The thumb runs from 0 at offset 0 to -2.22 at the lower border.
        pos.localPosition = -2.22f * offsetList / lowborder * Vector3.up;
        float current = offsetList;
        for (int i = 0; i < list.Length; ++i)
        {
            list[i].transform.localPosition = -Vector3.up * current;
            // An expanded entry (isSmall 1) adds size.y - smallSize to the gap below it.
            current += 0.98f + list[i].isSmall * (list[i].size.y - list[i].smallSize);
        }
    }

    public override InputElementBase Press(Vector2 position)
    {
        _isScrolling = false;
        if (HitTest(position))
        {
            foreach (Transform t in transform)
            {
                InputElementBase element = t.GetComponent<InputElementBase>();
                if (element != null)
                {
                    // Every child with an InputElementBase is cast to IF_ButtonShop here.
                    element = ((IF_ButtonShop)element).PressIn(position);
                    if (element != null)
                    {
                        return element;
                    }
                }
            }
            if (InputManager.Interface.specHint[4].renderer.enabled)
            {
                return null;
            }
            _oldPosition = position;
            _wasMove = false;
            _speed = 0.0f;
            return this;
        }
        if (_scroller.HitTest(position) && !InputManager.Interface.specHint[4].renderer.enabled)
        {
            _isScrolling = true;
            _speed = 0.0f;
            return this;
        }
        return null;
    }

    public override bool Move(Vector2 position)
    {
        if (CanProcess())
        {
            if (_isScrolling)
            {
                float delta = -_scroller.GetCenter().y - position.y;
                float lowborder = -(((_old != null && _old.isSmall > 0.5f) ? _old.size.y : 0.94f ) - 3.34f + (list.Length - 1) * 0.98f);
                // Inverts Update's thumb mapping through lowborder / 2.22; Update clamps the
                // result.
                offsetList = lowborder / 2.22f * delta;
                return true;
            }
            float moved = (_oldPosition - position).y;
            // Moves under 0.05 are ignored until a drag starts, so jitter still counts as a tap in
            // Release.
            if (_wasMove || Mathf.Abs(moved) > 0.05f)
            {
                offsetList += _oldPosition.y - position.y;
                _oldPosition = position;
                _wasMove = true;
            }
            return true;
        }
        return false;
    }

    public override void Release(Vector2 position, Vector2 speed)
    {
        if (!_isScrolling)
        {
            if (!_wasMove)
            {
                IF_ButtonShop pressed = (IF_ButtonShop)base.Press(_oldPosition);
                if (pressed != null)
                {
                    pressed.Release(_oldPosition, Vector2.zero);
                    if (_old != null && _old != pressed && _old.isSmall > 0.5f)
                    {
                        _old.Click();
                    }
                    // Update runs first so positions are current; then the offset brings the
                    // entry's top down to 0, or its bottom up to -3.34 when it reaches lower.
                    if (pressed.isSmall > 0.5f)
                    {
                        _old = pressed;
                        Update();
                        if(_old.transform.position.y > 0)
                        {
                            offsetList += _old.transform.position.y;
                        }
                        else if(_old.transform.position.y - _old.size.y + 3.34f < 0)
                        {
                            offsetList += _old.transform.position.y - _old.size.y + 3.34f;
                        }
                    }
                    else
                    {
                        _old = null;
                    }
                }
            }
            else 
            {
                // A drag ends in a fling that Update integrates and damps.
                _speed = -speed.y;
            }
        }

        base.Release(position, speed);
    }

    public void OnEnable()
    {
        // Starts at the top and opens entry clck with the same scroll-into-view step as a tap.
        offsetList = 0.0f;
        _old = null;
        for (int i = 0; i < list.Length; ++i)
        {
            IF_ButtonShop button = list[i];
            button.OnEnableM();
            if (i == clck)
            {
                _old = button;
                _old.Click();
                Update();
                if (_old.transform.position.y > 0)
                {
                    offsetList += _old.transform.position.y;
                }
                else if (_old.transform.position.y - _old.size.y + 3.34f < 0)
                {
                    offsetList += _old.transform.position.y - _old.size.y + 3.34f;
                }
            }
        }
        _speed = 0.0f;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // The next enable opens nothing unless clck is set again.
        clck = -1;
    }

    public override void ScrollWheel(float scrollWheel)
    {
        // Wheel input adds five times its value to the fling speed.
        _speed += scrollWheel * 5.0f;
    }
}
