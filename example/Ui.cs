// Small makers of the IF elements that the scene builders place (the editor's part); positions and sizes in the interface's units (1/100 of a world unit, y downwards, from the parent's centre).
using System;
using UnityEngine;

public static class Ui
{
    // the atlas and font materials of the boot scene's RetinaResource, shared by every element as in the game
    public static Material atlas;
    public static Material font;

    // a blank material (no art here)
    public static Material Mat()
    {
        return new Material((Shader)null);
    }

    public static GameObject Go(string name, Transform parent, params Type[] comps)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        foreach (Type t in comps) go.AddComponent(t);
        return go;
    }

    public static T El<T>(string name, Transform parent, float x, float y, float w, float h, IF_ANCHOR anchor = IF_ANCHOR.MiddleCenter) where T : IF_ElementSized
    {
        T e = Go(name, parent, typeof(T)).GetComponent<T>();
        e.position = new Vector2(x, y);
        e.size = new Vector2(w, h);
        e.anchor = anchor;
        if (e is IF_ElementVisible v) v.material = atlas;
        if (e is IF_ImageMulti1x1 m) m.rect = new Rect[16];
        return e;
    }

    public static IF_Text Text(string name, Transform parent, float x, float y, TEXT_ID id, string text = "")
    {
        IF_Text t = El<IF_Text>(name, parent, x, y, 0, 0);
        t.material = font;
        t.align = IF_ANCHOR.MiddleCenter;
        t.textID = id;
        t.text = text;
        return t;
    }

    public static IF_ButtonColor1x1 Button(string name, Transform parent, float x, float y, float w, float h, IF_ACTION action, int value = 0, IF_MENU_ID menuID = IF_MENU_ID.NONE, bool popup = false, bool esc = false, TEXT_ID label = TEXT_ID.NO, string text = "")
    {
        IF_ButtonColor1x1 b = El<IF_ButtonColor1x1>(name, parent, x, y, w, h);
        b.action = action;
        b.value = value;
        b.menuID = menuID;
        b.popup = popup;
        b.ESC = esc;
        if (label != TEXT_ID.NO || text != "") Text("Label", b.transform, 0, 0, label, text);
        return b;
    }

    public static IF_ImageMulti1x1 Multi(string name, Transform parent, float x, float y, float w, float h)
    {
        return El<IF_ImageMulti1x1>(name, parent, x, y, w, h);
    }

    public static IF_Menu Menu(IF_MENU_ID id, Transform iface)
    {
        IF_Menu menu = Go(id.ToString(), iface, typeof(IF_Menu)).GetComponent<IF_Menu>();
        menu.id = id;
        return menu;
    }

    // a tutorial hint: the frame, the darkening with its hole, the arrow and the text
    public static HintBack Hint(string name, Transform parent, float x, float y, TEXT_ID text, bool left = false)
    {
        HintBack h = El<HintBack>(name, parent, x, y, 300, 100);
        h.isLeft = left;
        h.text = Text("Text", h.transform, 0, 0, text);
        h.all = El<IF_Image3x3Hole>("All", h.transform, 0, 0, 1024, 640);
        h.hole = El<IF_Image3x3>("Hole", h.transform, 0, 0, 100, 100);
        h.arrow = El<IF_Image1x1>("Arrow", h.transform, 0, 60, 40, 40);
        return h;
    }
}
