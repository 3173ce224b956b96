/*
 * Builds a three-by-one sliced image mesh the same way as IF_Image1x3, and can later resize it
 * horizontally by moving one edge's vertices and reassigning the mesh.
 */
using UnityEngine;

public class IF_Image3x1 : IF_ElementVisible 
{
	public Rect rect = new Rect();
	public float center = 0.5f;
	public float centerSize = 0;
	public float stretchSize = 0;
	
	public IF_Image3x1()
	{
	}
	
	
	public override  void Init(Vector2 center, Vector2 size, int depth) 
	{	
		stretchSize *= MAGIC_NUMBER;
		base.Init(center, size, depth);
		
		// The depth becomes z as (depth-offset)*0.1, so depth 5 with offset 0 gives 0.5.
		Create3x1Mesh(rect, 
						this.center,
					    centerSize, 
					  	color, 
					  	(depth-offset)*0.1f, 
					  	new Rect(_center.x-this.size.x*0.5f, _center.y-this.size.y*0.5f, this.size.x, this.size.y),
					  	stretchSize);
	}
	
	public void SetNewWidth(float value, bool right)
	{
		// The current width is measured from vertex 0 to vertex 6.
		float oldWidth = (_vertices[6].x - _vertices[0].x);		
		if(right)
		{
			// Here vertices 0-3 shift by the difference, so the right edge stays fixed: old width
			// 100 and value 60 moves them +40.
			_vertices[0].x += oldWidth - value;
			_vertices[1].x += oldWidth - value;
			_vertices[2].x += oldWidth - value;
			_vertices[3].x += oldWidth - value;
		}
		else
		{
			// Here vertices 4-7 shift back instead, which keeps the left edge fixed.
			_vertices[4].x -= oldWidth - value;
			_vertices[5].x -= oldWidth - value;
			_vertices[6].x -= oldWidth - value;
			_vertices[7].x -= oldWidth - value;
		}

		AssignMesh();
	}
	
}
