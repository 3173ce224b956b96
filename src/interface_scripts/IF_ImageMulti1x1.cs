/*
 * Shows one of several texture rects on a single quad. Init meshes rect[index], and SetIndex
 * rewrites part 0's UVs to another rect and reassigns the mesh, so index must stay inside rect.
 */
using UnityEngine;


public class IF_ImageMulti1x1 : IF_ElementVisible
{
	public Rect[] rect;
	public int index;
	public IF_ImageMulti1x1()
	{
	}
	
	
	public override  void Init(Vector2 center, Vector2 size, int depth) 
	{
		base.Init(center, size, depth);
		
		Create1x1Mesh(rect[index], 
					  color, 
					  (depth-offset)*0.1f, 
					  new Rect(_center.x-this.size.x*0.5f, _center.y-this.size.y*0.5f, this.size.x, this.size.y));
	}
	
	public void SetIndex(int value)
	{
		index = value;
		Set1x1MeshPartUV(rect[index], 0);
		AssignMesh();
	}
}
