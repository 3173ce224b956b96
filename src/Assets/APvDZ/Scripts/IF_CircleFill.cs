/*
 * Builds the same radial gauge geometry as IF_Circle, but here the UVs always come from the full
 * rect, including its x, whether or not the gauge is full.
 */
using UnityEngine;
using System.Collections.Generic;

public class IF_CircleFill : IF_ElementVisible {
	public Rect rect = new Rect();
	public Color fillColor = Color.red;
	public float fill;
	private float _d;
	
	public override void Init(Vector2 center, Vector2 size, int depth) {
		base.Init(center, size, depth);
		_d = (depth - offset) * 0.1f;
		SetFill(fill);
	}
	
	public void SetFill(float fill) {
		fill = Mathf.Clamp(fill, 0f, 1f);
		CreateMesh(10, 21);
		Vector3[] fp = new Vector3[] {
			new Vector3(_center.x, -_center.y, _d),
			new Vector3(_center.x, -_center.y + size.y * 0.5f, _d),
			new Vector3(_center.x - size.x * 0.5f, -_center.y + size.y * 0.5f, _d),
			new Vector3(_center.x - size.x * 0.5f, -_center.y - size.y * 0.5f, _d),
			new Vector3(_center.x + size.x * 0.5f, -_center.y - size.y * 0.5f, _d),
			new Vector3(_center.x + size.x * 0.5f, -_center.y + size.y * 0.5f, _d),
			new Vector3(-Mathf.Sin(fill * 2f * Mathf.PI), Mathf.Cos(fill * 2f * Mathf.PI), _d)
		};
		// The end point lands where the sweep ray leaves the rectangle, not at a scaled corner.
		// With size (2,1) at fill 0.125, (-0.707,0.707) fails the side test (0.707 < 1.414) and
		// scales to (-0.5,0.5), which is on the top edge.
		if (Mathf.Abs(fp[6].x) * size.y >= size.x * Mathf.Abs(fp[6].y)) {
			fp[6] *= size.x * 0.5f / Mathf.Abs(fp[6].x);
		} else {
			fp[6] *= size.y * 0.5f / Mathf.Abs(fp[6].y);
		}
		fp[6].x += _center.x;
		fp[6].y -= _center.y;
		fp[6].z = _d;
		
		// Examples: fill 0 gives ceil(-0.5) = 0, fill 0.5 gives 2, and fill 0.9 gives ceil(3.1) =
		// 4. Corner vertices 3..6 take the fill colour once seg reaches their index minus 2.
		int seg = (int) Mathf.Ceil((fill - 0.125f) * 4f);
		Color fc = fill < 1f ? fillColor : color;
		_vertices[0] = fp[0];
		_colors[0] = color;
		_vertices[1] = fp[0];
		_colors[1] = fc;
		_vertices[2] = fp[1];
		_colors[2] = fc;
		_vertices[3] = fp[2];
		_colors[3] = seg >= 1 ? fc : color;
		_vertices[4] = fp[3];
		_colors[4] = seg >= 2 ? fc : color;
		_vertices[5] = fp[4];
		_colors[5] = seg >= 3 ? fc : color;
		_vertices[6] = fp[5];
		_colors[6] = seg >= 4 ? fc : color;
		_vertices[7] = fp[1];
		_colors[7] = seg >= 5 ? fc : color;
		_vertices[8] = fp[6];
		_colors[8] = fc;
		_vertices[9] = fp[6];
		_colors[9] = color;
		
		Rect rectUV = new Rect(rect.x * _mulUV.x, rect.y * _mulUV.y, rect.width * _mulUV.x, rect.height * _mulUV.y);
		Vector2[] uvfp = new Vector2[] {
			new Vector2(rectUV.xMin, 1f - rectUV.yMin),
			new Vector2(rectUV.xMin, 1f - rectUV.yMax),
			new Vector2(rectUV.xMax, 1f - rectUV.yMax),
			new Vector2(rectUV.xMax, 1f - rectUV.yMin),
			new Vector2(rectUV.center.x, 1f - rectUV.center.y),
			new Vector2(rectUV.center.x, 1f - rectUV.yMin),
			new Vector2(rectUV.center.x + rectUV.width * (fp[6].x - _center.x) / size.x, 1f - (rectUV.center.y - rectUV.height * (fp[6].y + _center.y) / size.y))
		};
		
		_uv[0] = uvfp[4];
		_uv[1] = uvfp[4];
		_uv[2] = uvfp[5];
		_uv[3] = uvfp[0];
		_uv[4] = uvfp[1];
		_uv[5] = uvfp[2];
		_uv[6] = uvfp[3];
		_uv[7] = uvfp[5];
		_uv[8] = uvfp[6];
		_uv[9] = uvfp[6];
		
		List<int> indices = new List<int>();
		for (int i = 0; i < 6; i++) {
			indices.Add(i + 2);
			if (i == seg) {
				indices.Add(8);
				indices.Add(9);
			}
		}
		// Seven triangles fill the 21 indices reserved above. Each one is wound from the centre to
		// the next rim index, then to the current rim index.
		for (int i = 0; i < 7; i++) {
			bool usingFill = i <= seg;
			_triangles[i * 3 + 0] = usingFill ? 1 : 0;
			_triangles[i * 3 + 1] = indices[i + 1];
			_triangles[i * 3 + 2] = indices[i + 0];
		}
		AssignMesh();
	}
}
