/*
 * Base for laid-out interface elements. Init scales the designer position and size by
 * MAGIC_NUMBER, then places this element's center inside the parent's box according to the anchor.
 * It then recurses into child elements, passing its own center and size. Press offers a touch to
 * children in transform order and returns the first that claims it, while ClickEsc and ScrollWheel
 * are broadcast to every child element.
 */
using UnityEngine;

public class IF_ElementSized : InputElementBase
{
    public static float MAGIC_NUMBER = 0.01f;
    public int offset;
    public IF_ANCHOR anchor = IF_ANCHOR.MiddleCenter;
    public Vector2 position = Vector2.zero;
    public Vector2 size = Vector2.zero;
    protected Vector2 _center = Vector2.zero;
    
    public Vector2 GetCenter()
    {
        return _center;
    }
    
    public virtual void Init(Vector2 center, Vector2 size, int depth)
    {
        // Scaling happens in place, so a second Init on the same element scales position and size
        // again.
        position *= MAGIC_NUMBER;
        this.size *= MAGIC_NUMBER;
        // anchor%3 picks the column and anchor/3 the row; 0 aligns the left or top edges, 1 adds
        // no offset, and 2 aligns the right or bottom edges. For example, with parent width 4, own
        // width 1 and column 0, the offset is 0.5*1*(1-4) = -1.5, so both left edges meet at -2.
        _center.x = center.x + 0.5f * (1 - (byte)anchor % 3) * (this.size.x - size.x) + position.x;
        _center.y = center.y + 0.5f * (1 - (byte)anchor / 3) * (this.size.y - size.y) + position.y;
        // Children are laid out only after this center is final, since they use it as their parent
        // center.
        foreach(Transform child in transform)
        {
            IF_ElementSized element = child.GetComponent<IF_ElementSized>();
            if(element != null)
                element.Init(_center, this.size, depth-(1+offset));
        }
    }
	
    public override void Awake()
    {
    }

    public override void OnDestroy()
    {
    }

    public override PRIORITY priority
    {
        get
        {
            return PRIORITY.INTERFACE;
        }
    }

    public virtual bool HitTest(Vector2 position)
    {
        // The element's world center is built with y flipped, and the point must lie strictly
        // inside the half extents, so points on the border miss.
        Vector2 r = new Vector2(transform.position.x+_center.x, transform.position.y-_center.y) - position;
        return r.x < size.x*.5f && r.x > -size.x*.5f && r.y < size.y*.5f && r.y > -size.y*.5f;
    }

    /// <summary>
    /// Компонент интерфейса, вернувший данный метод, вызовит методы Move, Stay и Release до того, как вызов хотя бы одного из них вернёт false
    /// </summary>
    public override InputElementBase Press(Vector2 position)
    {
        // The first child whose Press returns non-null wins, so earlier siblings take precedence
        // over later overlapping ones.
        foreach(Transform child in transform)
        {
            InputElementBase element = child.GetComponent<InputElementBase>();
            if(element != null)
            {
                element = element.Press(position);
                if(element != null)
                    return element;
            }
        }
        return null;
    }

    public virtual void ClickEsc()
    {
        // Every child element gets the call, so all escape-enabled buttons under this element
        // react.
        foreach(Transform child in transform)
        {
            InputElementBase element = child.GetComponent<IF_ElementSized>();

            if(element != null && element is IF_ElementSized)
                ((IF_ElementSized)element).ClickEsc();
        }
    }

    public virtual void ScrollWheel(float scrollWheel)
    {
        foreach(Transform child in transform)
        {
            InputElementBase element = child.GetComponent<IF_ElementSized>();

            if(element != null && element is IF_ElementSized)
                ((IF_ElementSized)element).ScrollWheel(scrollWheel);
        }
    }
}
