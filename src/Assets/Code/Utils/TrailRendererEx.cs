/*
 * Keeps a list of timed points trailing the object and draws them as an immediate-mode GL triangle
 * strip after rendering. Update ages every point, pins index 0 to the object, inserts a copy of it
 * once the object has moved far enough, and clips or drops expired tail points. OnRenderObject
 * then offsets each point sideways, across the view direction, into one or two vertices. Start
 * must seed the head point before Update reads _points[0].
 */
using UnityEngine;

using System.Collections.Generic;


[ExecuteInEditMode]
public class TrailRendererEx : MonoBehaviour
{
	public Material material;
	public bool advDir;
	public bool triangles;
	public bool wire;
	/// <summary>
	/// Flips on every insertion at index 1, so i % 2 == _odd picks the same side for a point even
	/// as its index shifts by one.
	/// </summary>
	int _odd = 0;

	/// <summary>
	/// xyz is the position and w the remaining life, counting down from time toward zero; index 0
	/// is the head.
	/// </summary>
	List<Vector4> _points = new List<Vector4>();

	public float time = 1f;
	public Vector3 wind = Vector3.zero;
	public float minVertexDistance = 0.5f;
	public AnimationCurve widthCurve = AnimationCurve.Linear(0f,0f,1f,1f);
	public float width = 1f;
	public Gradient color = new Gradient();

	public void Start()
	{
		_points.Add(transform.position);
	}

	public void Update()
	{
		float dt = Time.deltaTime;

		for (int i=_points.Count-1; i>=0; i--) _points[i] += dt*new Vector4(wind.x,wind.y,wind.z,-1f);

		Vector3 pos = transform.position;
		// A head that has not moved keeps its decayed w, so its life is refreshed only on
		// movement.
		if (pos.x != _points[0].x || pos.y != _points[0].y || pos.z != _points[0].z)
			_points[0] = new Vector4(pos.x,pos.y,pos.z, time);

		if (_points.Count <= 1 || (pos-(Vector3)_points[1]).sqrMagnitude > minVertexDistance*minVertexDistance) {
			_points.Insert(1,_points[0]);
			_odd = 1 - _odd;
		}

		for (int i = _points.Count-1; i > 0; i--) {
			if (_points[i].w <= 0f) {
				// An expired point whose predecessor also expired is removed, so at most one
				// expired point trails the live ones; index 1 is never removed here.
				if (i>1) if (_points[i-1].w <= 0f) {
					_points.RemoveAt(i);
					continue;
				}
				if (_points[i-1].w > 0f) {
					// Moves the expired point to where w crosses zero along the segment: w = -0.1
					// and previous 0.3 give k = 0.25, new w = 0.25*0.3 + 0.75*(-0.1) = 0.
					float k = _points[i].w / (_points[i].w - _points[i-1].w);
					_points[i] = k*_points[i-1] + (1f-k)*_points[i];
				} else
					_points[i] = _points[i-1];
			}
		}
	}

	public void OnRenderObject()
	{
		if ((Camera.current.cullingMask & 1 << this.gameObject.layer) == 0)
			return;

		bool ortho = Camera.current.orthographic;
		Vector3 cameraDir =
			ortho
			? -Camera.current.transform.forward
			: Camera.current.transform.position;

		bool wireframe = GL.wireframe;
		if (wire) GL.wireframe = true;

		GL.PushMatrix();
		if (material != null) material.SetPass(0);
		GL.Begin(GL.TRIANGLE_STRIP);

		if (triangles) GL.SetRevertBackfacing(_odd==0);

		for (int i=0;i<_points.Count;i++) {
			// Uses a forward difference by default; advDir, and always the second-to-last point,
			// use the neighbours on both sides.
			Vector3 dt = i < _points.Count-1
				? (Vector3)(_points[i+1] - _points[i > 0 && (advDir || i == _points.Count-2) ? i-1 : i])
				: (Vector3)(_points[i]-_points[i > 0 ? i-1 : i]);
			// A zero-length direction borrows the next segment, or skips the point when it is near
			// the tail.
			if (dt.sqrMagnitude <= 0f) {
				if (i<_points.Count - 3) {
					dt = (Vector3)(_points[i+2] - _points[i+1]);
				} else {
					continue;
				}
			}
			Vector3 tangent = Vector3.Cross(dt, ortho ? cameraDir : cameraDir - (Vector3)_points[i]).normalized;
			// w / time is 1 at the head and 0 at the tail, driving the width, the colour and the u
			// coordinate.
			tangent *= width*widthCurve.Evaluate(_points[i].w / time);
			Vector3 v0 = (Vector3)_points[i] - tangent;
			tangent += (Vector3)_points[i];

			GL.Color(color.Evaluate(_points[i].w / time));

			if (triangles) {
				if (i==0) {
					if (_odd == 1) {
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 1f, 0f));
						GL.Vertex3(v0.x, v0.y, v0.z);
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 0f, 0f));
						GL.Vertex3(tangent.x, tangent.y, tangent.z);
					} else {
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 0f, 0f));
						GL.Vertex3(tangent.x, tangent.y, tangent.z);
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 1f, 0f));
						GL.Vertex3(v0.x, v0.y, v0.z);
					}
				} else if (i == _points.Count -1) {
					if (_odd != _points.Count % 2) {
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 1f, 0f));
						GL.Vertex3(v0.x, v0.y, v0.z);
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 0f, 0f));
						GL.Vertex3(tangent.x, tangent.y, tangent.z);
					} else {
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 0f, 0f));
						GL.Vertex3(tangent.x, tangent.y, tangent.z);
						GL.TexCoord(new Vector3(1f-_points[i].w / time, 1f, 0f));
						GL.Vertex3(v0.x, v0.y, v0.z);
					}
				} else {
					// Interior points emit one vertex each, alternating sides, so each new vertex
					// closes a triangle with the two before it.
					if (i % 2 == _odd) {
						GL.TexCoord(new Vector3(1f - _points[i].w / time, 1f, 0f));
						GL.Vertex3(v0.x, v0.y, v0.z);
					} else {
						GL.TexCoord(new Vector3(1f - _points[i].w / time, 0f, 0f));
						GL.Vertex3(tangent.x, tangent.y, tangent.z);
					}
				}
			} else {
				GL.TexCoord(new Vector3(1f-_points[i].w / time, 1f, 0f));
				GL.Vertex3(v0.x, v0.y, v0.z);
				GL.TexCoord(new Vector3(1f-_points[i].w / time, 0f, 0f));
				GL.Vertex3(tangent.x, tangent.y, tangent.z);
			}
		}

		GL.End();
		GL.PopMatrix();
		GL.wireframe = wireframe;
		GL.SetRevertBackfacing(false);
	}
}
