/*
 * On Awake, builds one quad from meshRect in the XY plane at z 0, maps uvRect onto its corners and
 * assigns it to the MeshFilter. It also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Plane : MonoBehaviour
{
	public Rect meshRect;
	public Rect uvRect;
	
	public void Awake ()
	{
		Vector3[] vertices = new Vector3[] {new Vector3(meshRect.xMin,meshRect.yMin,0),
			new Vector3(meshRect.xMax,meshRect.yMin,0),
			new Vector3(meshRect.xMax,meshRect.yMax,0),
			new Vector3(meshRect.xMin,meshRect.yMax,0)};
		
		Vector2[] uvs = new Vector2[] {new Vector2(uvRect.xMin,uvRect.yMin),
			new Vector2(uvRect.xMax,uvRect.yMin),
			new Vector2(uvRect.xMax,uvRect.yMax),
			new Vector2(uvRect.xMin,uvRect.yMax)};
		
		
		MeshFilter filter = GetComponent<MeshFilter>();
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.uv = uvs;
		// Corners go bottom-left, bottom-right, top-right, top-left, so these two triangles cover
		// the whole rectangle.
		mesh.triangles = new int[] {0,3,2
			,2,1,0};
		filter.mesh = mesh;
	}
	
	void Update ()
	{
	
	}
}
