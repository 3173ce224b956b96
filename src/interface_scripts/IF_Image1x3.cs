/*
 * Builds a one-by-three sliced image mesh. Init scales stretchSize by the base factor and runs the
 * base setup. It then meshes the texture rect over a box centered on _center.
 */
using UnityEngine;
public class IF_Image1x3 : IF_ElementVisible
{
	public Rect rect = new Rect();
	public float center = 0.5f;
	public float centerSize = 0;
	public float stretchSize = 0;
	public IF_Image1x3()
	{
	}
	
	
	public override  void Init(Vector2 center, Vector2 size, int depth) 
	{
		stretchSize *=  MAGIC_NUMBER;
		base.Init(center, size, depth);
		
		Create1x3Mesh(rect, 
						this.center,
						centerSize, 
					  	color, 
					  	(depth-offset)*0.1f, 
					  	new Rect(_center.x-this.size.x*0.5f, _center.y-this.size.y*0.5f, this.size.x, this.size.y),
					  	stretchSize);
	}
}
