/*
 * Draws a single textured quad from rect, centred on the element at its size and depth.
 */
using UnityEngine;

public class IF_Image1x1 : IF_ElementVisible {
	public Rect rect = new Rect();
	
	public override void Init(Vector2 center, Vector2 size, int depth) {
		base.Init(center, size, depth);
		Create1x1Mesh(rect, color, (depth - offset) * 0.1f, new Rect(_center.x - this.size.x * 0.5f, _center.y - this.size.y * 0.5f, this.size.x, this.size.y));
	}
}
