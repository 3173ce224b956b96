/*
 * Draws a row of icon quads and a matching row of check quads in one mesh, each step 0.72 further
 * left of the centre. Init(center,size,depth) must run before Init(count), which reads _depth.
 * Each Mark call then swaps the texture rect of one check quad.
 */
using UnityEngine;

public class CarrotProgress : IF_ElementVisible {
	public Rect[] rectCheck;
	public Rect rectIcon;
	private float _depth;
	private int _number;
	
	public override void Init(Vector2 center, Vector2 size, int depth) {
		base.Init(center, size, depth);
		_depth = (depth - offset) * 0.1f;
	}
	
	public void Init(int count) {
		CreateMesh(4 * count * 2, 6 * count * 2);
		for (int i = 0; i < count; i++) {
			Rect dim = new Rect(_center.x - size.x * 0.5f - i * 0.72f, _center.y - size.y * 0.5f, size.x, size.y);
			Set1x1MeshPart(rectIcon, color, _depth, dim, 4 * i, 6 * i);
			dim = new Rect(_center.x - 0.36f - i * 0.72f, _center.y - 0.33f, 0.72f, 0.66f);
			Set1x1MeshPart(rectCheck[0], color, _depth, dim, 4 * (i + count), 6 * (i + count));
		}
		AssignMesh();
		_number = count * 2;
	}
	
	public void Mark(bool kill) {
		_number--;
		// With count 3, the first call retextures quad 5 (vertex 20), which is the leftmost check.
		// Later calls move one quad to the right each time.
		Set1x1MeshPartUV(rectCheck[kill ? 1 : 2], 4 * _number);
		AssignMesh();
	}
}
