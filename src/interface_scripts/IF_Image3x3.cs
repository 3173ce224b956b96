/*
 * Builds a three-by-three sliced image mesh from a texture rect. It passes its own center,
 * centerSize and scaled stretchSize, and false for the final flag, over a box centered on _center.
 */
using UnityEngine;


public class IF_Image3x3 : IF_ElementVisible
{
	public Rect rect = new Rect();
	public Vector2 center = 0.5f*Vector2.one;
	public Vector2 centerSize = Vector2.zero;
	public Vector2 stretchSize = Vector2.zero;
	public IF_Image3x3()
	{
	}
	
	
	public override  void Init(Vector2 center, Vector2 size, int depth) 
	{
		stretchSize *= MAGIC_NUMBER;
		base.Init(center, size, depth);
		
		Create3x3Mesh(rect, 
						this.center,
						centerSize, 
					  	color, 
					  	(depth-offset)*0.1f, 
					  	new Rect(_center.x-this.size.x*0.5f, _center.y-this.size.y*0.5f, this.size.x, this.size.y),
					  	stretchSize,
					  	false);
	}
}
