/*
 * After the base layout pass, builds one textured quad around the computed center, sized to this
 * element, but only when a material is assigned. The quad's UV height is scaled by the aspect
 * ratio, so texture density along y matches density along x.
 */
using UnityEngine;

public class IF_Container : IF_ElementSized
{
    public Material mat;
    private MeshFilter _meshFilter;
    private Mesh _mesh;

    public override void Init(Vector2 center, Vector2 size, int depth)
    {
        base.Init(center, size, depth);

        if(mat != null)
        {
            _meshFilter = gameObject.AddComponent<MeshFilter>();
            MeshRenderer rend = gameObject.AddComponent<MeshRenderer>();
            _mesh = new Mesh();
            // V spans size.y/size.x; for example, a 2 by 1 quad gets uvy 0.5, so vertical texture
            // density equals horizontal.
            float uvy = this.size.y/this.size.x;
            // Y is negated because layout y is subtracted from world y, as HitTest also does.
            Vector3 c = new Vector3(_center.x, -_center.y, 0);
        
            // Vertices run top-left, bottom-left, bottom-right, top-right, each half a size away
            // from the center.
            _mesh.vertices = new Vector3[]{
            c + new Vector3(-this.size.x,  this.size.y, 0)*0.5f,
            c + new Vector3(-this.size.x, -this.size.y, 0)*0.5f,
            c + new Vector3( this.size.x, -this.size.y, 0)*0.5f,
            c + new Vector3( this.size.x,  this.size.y, 0)*0.5f
            };

            _mesh.uv = new Vector2[]{
            new Vector2(0, uvy), 
            new Vector2(0, 0), 
            new Vector2(1, 0), 
            new Vector2(1, uvy)
            };

            // The two triangles 0-3-2 and 2-1-0 cover the quad.
            _mesh.triangles = new int[]{0, 3, 2, 2, 1, 0};

            _mesh.RecalculateBounds();

            _meshFilter.mesh = _mesh;
            rend.material = mat;
        }
    }
}
