/*
 * Adds mesh drawing on top of layout. After Init, an assigned material makes this find or add a
 * MeshFilter and MeshRenderer, and a pixel-to-UV factor is taken from the material's main texture.
 * Subclasses build geometry in three steps: CreateMesh allocates the vertex, color, UV and index
 * arrays, Set1x1MeshPart fills one quad at a given offset, and AssignMesh uploads the arrays. The
 * 3x1, 1x3 and 3x3 builders lay out fixed corner quads joined by bridging triangles so a middle
 * band can stretch, and SetColor later recolors every vertex in place.
 */
using UnityEngine;

public class IF_ElementVisible : IF_ElementSized
{
    public Material material;
    public Color color = Color.white;
    
    protected Mesh _mesh;
    protected Vector3[] _vertices;
    protected Color[] _colors;
    protected Vector2[] _uv;
    protected int[] _triangles;

    protected MeshFilter _meshFilter;
    protected MeshRenderer _meshRenderer;

    /// <summary>
    /// Stays one until Init finds a texture, so texture rects are then used directly as UVs.
    /// </summary>
    protected Vector2 _mulUV = Vector3.one;

    public override void Init(Vector2 center, Vector2 size, int depth)
    {
        base.Init(center, size, depth);

        if(material != null)
        {
            AddMeshFilterAndRenderer();

            if(material.mainTexture != null)
            {
                // The factor is 2 over the texture size, so each rect unit spans two texels; for
                // example, on a 128 wide texture x = 64 maps to U = 1.
                _mulUV.x = 2f / material.mainTexture.width;
                _mulUV.y = 2f / material.mainTexture.height;
            }
        }
    }

    protected void AddMeshFilterAndRenderer()
    {
        // Returns early once a filter is cached. Otherwise it reuses components already on the
        // object before adding new ones and assigns the shared material, so no per-object material
        // copy is made.
        if(_meshFilter != null)
            return;
        _meshFilter = GetComponent<MeshFilter>();

        if(_meshFilter == null)
            _meshFilter = gameObject.AddComponent<MeshFilter>();

        _meshRenderer = GetComponent<MeshRenderer>();

        if(_meshRenderer == null)
            _meshRenderer = gameObject.AddComponent<MeshRenderer>();
        _meshRenderer.sharedMaterial = material;
    }

    protected void CreateMesh(int vertexCount, int triangleCount)
    {
        // An existing mesh is cleared and reused, while the arrays are always reallocated;
        // triangleCount counts indices, not triangles.
        if(_mesh == null)
            _mesh = new Mesh();
        else
            _mesh.Clear();

        _vertices = new Vector3[vertexCount];
        _colors = new Color[vertexCount];
        _uv = new Vector2[vertexCount];
        _triangles = new int[triangleCount];
    }

    protected void Set1x1MeshPartVertices(Rect rect, float depth, int vertexOffset)
    {
        // Layout y grows downward, so rect y values are negated; in mesh space the order is
        // bottom-left, top-left, top-right, bottom-right.
        _vertices[vertexOffset] = new Vector3(rect.xMin, -rect.yMax, depth);
        _vertices[vertexOffset+1] = new Vector3(rect.xMin, -rect.yMin, depth);
        _vertices[vertexOffset+2] = new Vector3(rect.xMax, -rect.yMin, depth);
        _vertices[vertexOffset+3] = new Vector3(rect.xMax, -rect.yMax, depth);
    }

    protected void Set1x1MeshPartUV(Rect textureRect, int vertexOffset)
    {
        // Skips quietly if no UV array has been allocated by CreateMesh yet.
        if(_uv == null)
            return;

        // The factor converts the pixel rect to UV, and V is subtracted from 1 so rects measured
        // from the texture's top map to bottom-origin UVs.
        Rect textureCoords = new Rect(textureRect.x*_mulUV.x, textureRect.y*_mulUV.y, textureRect.width*_mulUV.x, textureRect.height*_mulUV.y);
        _uv[vertexOffset] = new Vector2(textureCoords.xMin, 1-textureCoords.yMax);
        _uv[vertexOffset+1] = new Vector2(textureCoords.xMin, 1-textureCoords.yMin);
        _uv[vertexOffset+2] = new Vector2(textureCoords.xMax, 1-textureCoords.yMin);
        _uv[vertexOffset+3] = new Vector2(textureCoords.xMax, 1-textureCoords.yMax);
    }

    protected void Set1x1MeshPart(Rect textureRect, Color color, float depth, Rect rect, int vertexOffset, int triangleOffset)
    {
        Set1x1MeshPartVertices(rect, depth, vertexOffset);
        _colors[vertexOffset] = color;
        _colors[vertexOffset+1] = color;
        _colors[vertexOffset+2] = color;
        _colors[vertexOffset+3] = color;
        Set1x1MeshPartUV(textureRect, vertexOffset);
        // The two triangles 0-1-2 and 2-3-0, relative to vertexOffset, use six indices per quad.
        _triangles[triangleOffset] = vertexOffset;
        _triangles[triangleOffset+1] = vertexOffset+1;
        _triangles[triangleOffset+2] = vertexOffset+2;
        _triangles[triangleOffset+3] = vertexOffset+2;
        _triangles[triangleOffset+4] = vertexOffset+3;
        _triangles[triangleOffset+5] = vertexOffset;
    }

    /// <summary>
    /// Vertices are assigned before triangles because Unity checks indices against the current
    /// vertex count; the filter is updated only if one exists.
    /// </summary>
    protected void AssignMesh()
    {
        if(_mesh == null)
            return;
        _mesh.vertices = _vertices;
        _mesh.colors = _colors;
        _mesh.uv = _uv;
        _mesh.triangles = _triangles;
        _mesh.RecalculateBounds();

        if(_meshFilter != null)
            _meshFilter.mesh = _mesh;
    }

    protected void Create1x1Mesh(Rect textureRect, Color color, float depth, Rect rect)
    {
        CreateMesh(4, 6);
        Set1x1MeshPart(textureRect, color, depth, rect, 0, 0);
        AssignMesh();
    }

    /// <summary>
    /// Builds the left and right caps as quads, with vertices 0-3 and 4-7, and joins their inner
    /// edges with a bridging quad, so the middle stretches without texture vertices of its own. For
    /// example, with rect width 10, stretchSize 6, center 0.5 and centerSize 0.5, each cap gets
    /// (10-6)*0.25 = 1 wide and the bridge spans the remaining 8.
    /// </summary>
    protected void Create3x1Mesh(Rect textureRect, float center, float centerSize, Color color, float depth, Rect rect, float stretchSize)
    {
        CreateMesh(8, 18);
        Rect textureRect1 = textureRect;
        // center and centerSize are fractions of the texture; the left cap covers 0 up to center
        // minus half of centerSize.
        textureRect1.width *= center - centerSize*0.5f;
        Rect rect1 = rect; 
        rect1.width = (rect.width-stretchSize)*(center - centerSize*0.5f);
        Set1x1MeshPart(textureRect1, color, depth, rect1, 0, 0);

        // Indices 6-11 bridge the left cap's right edge (vertices 3 and 2) to the right cap's left
        // edge (vertices 5 and 4); the right cap then fills 12-17.
        _triangles[6] = 3;
        _triangles[7] = 2;
        _triangles[8] = 5;
        _triangles[9] = 5;
        _triangles[10] = 4;
        _triangles[11] = 3;

        Rect textureRect2 = textureRect;
        textureRect2.width *= 1-(center+centerSize*0.5f);
        // The right cap's texture and screen rects are pinned to the right edge by moving x to
        // xMax minus the new width.
        textureRect2.x = textureRect.xMax - textureRect2.width;
        Rect rect2 = rect;
        rect2.width = (rect.width-stretchSize)*(1-(center+centerSize*0.5f));
        rect2.x = rect.xMax - rect2.width;
        Set1x1MeshPart(textureRect2, color, depth, rect2, 4, 12);
        AssignMesh();
    }

    /// <summary>
    /// The vertical counterpart of Create3x1Mesh: caps at the layout top and bottom of the rect,
    /// with the band between them stretching.
    /// </summary>
    protected void Create1x3Mesh(Rect textureRect, float center, float centerSize, Color color, float depth, Rect rect, float stretchSize)
    {
        CreateMesh(8, 18);
        Rect textureRect1 = textureRect;
        textureRect1.height *= center - centerSize*0.5f;
        Rect rect1 = rect; 
        rect1.height = (rect.height-stretchSize)*(center - centerSize*0.5f);
        Set1x1MeshPart(textureRect1, color, depth, rect1, 0, 0);

        // Indices 6-11 bridge the top cap's lower edge (vertices 0 and 3) to the bottom cap's
        // upper edge (vertices 5 and 6).
        _triangles[6] = 5;
        _triangles[7] = 0;
        _triangles[8] = 3;
        _triangles[9] = 3;
        _triangles[10] = 6;
        _triangles[11] = 5;

        Rect textureRect2 = textureRect;
        textureRect2.height *= 1-(center+centerSize*0.5f);
        textureRect2.y = textureRect.yMax - textureRect2.height;
        Rect rect2 = rect;
        rect2.height = (rect.height-stretchSize)*(1-(center+centerSize*0.5f));
        // The bottom cap is pinned to the rect's lower edge by placing y at yMax minus its height.
        rect2.y = rect.yMax - rect2.height;
        Set1x1MeshPart(textureRect2, color, depth, rect2, 4, 12);

        AssignMesh();
    }

    /// <summary>
    /// Nine-slice layout. Four corner quads fill indices 0-23, then four edge bridges and, unless
    /// hole is set, a center quad join their inner corners. For example, a 10x10 rect with
    /// stretchSize 6x6, center 0.5 and centerSize 0.5 gives 1x1 corners with edges and center
    /// spanning 8.
    /// </summary>
    protected void Create3x3Mesh(Rect textureRect, Vector2 center, Vector2 centerSize, Color color, float depth, Rect rect, Vector2 stretchSize, bool hole)
    {
        // The mesh has 16 vertices, and 48 indices with a hole or 54 with the center filled.
        CreateMesh(16, hole ? 48 : 54);

        Rect textureRect1 = textureRect;
        textureRect1.width *= center.x - centerSize.x*0.5f;
        textureRect1.height *= center.y - centerSize.y*0.5f;
        Rect rect1 = rect; 
        rect1.width = (rect.width-stretchSize.x)*(center.x - centerSize.x*0.5f);
        rect1.height = (rect.height-stretchSize.y)*(center.y - centerSize.y*0.5f);
        // The top-left corner in layout terms uses vertices 0-3.
        Set1x1MeshPart(textureRect1, color, depth, rect1, 0, 0);

        Rect textureRect2 = textureRect;
        textureRect2.width *= 1-(center.x + centerSize.x*0.5f);
        textureRect2.x = textureRect.xMax - textureRect2.width;
        textureRect2.height *= center.y - centerSize.y*0.5f;
        Rect rect2 = rect;
        rect2.width = (rect.width-stretchSize.x)*(1-(center.x + centerSize.x*0.5f));
        rect2.x = rect.xMax - rect2.width;
        rect2.height = (rect.height-stretchSize.y)*(center.y - centerSize.y*0.5f);
        // The top-right corner uses vertices 4-7 and indices 6-11.
        Set1x1MeshPart(textureRect2, color, depth, rect2, 4, 6);

        Rect textureRect3 = textureRect;
        textureRect3.width *= center.x - centerSize.x*0.5f;
        textureRect3.height *= 1-(center.y + centerSize.y*0.5f);
        textureRect3.y = textureRect.yMax - textureRect3.height;
        Rect rect3 = rect;
        rect3.width = (rect.width-stretchSize.x)*(center.x - centerSize.x*0.5f);
        rect3.height = (rect.height-stretchSize.y)*(1-(center.y + centerSize.y*0.5f));
        rect3.y = rect.yMax - rect3.height;
        // The bottom-left corner uses vertices 8-11.
        Set1x1MeshPart(textureRect3, color, depth, rect3, 8, 12);

        Rect textureRect4 = textureRect;
        textureRect4.width *= 1-(center.x + centerSize.x*0.5f);
        textureRect4.x = textureRect.xMax - textureRect4.width;
        textureRect4.height *= 1-(center.y + centerSize.y*0.5f);
        textureRect4.y = textureRect.yMax - textureRect4.height;
        Rect rect4 = rect;
        rect4.width = (rect.width-stretchSize.x)*(1-(center.x + centerSize.x*0.5f));
        rect4.x = rect.xMax - rect4.width;
        rect4.height = (rect.height-stretchSize.y)*(1-(center.y + centerSize.y*0.5f));
        rect4.y = rect.yMax - rect4.height;
        // The bottom-right corner uses vertices 12-15 and indices 18-23.
        Set1x1MeshPart(textureRect4, color, depth, rect4, 12, 18);

        // The top edge bridge joins the top-left corner's inner edge (3 and 2) to the top-right
        // corner's inner edge (5 and 4).
        _triangles[24] = 3;
        _triangles[25] = 2;
        _triangles[26] = 5;
        _triangles[27] = 5;
        _triangles[28] = 4;
        _triangles[29] = 3;
        // The left edge bridge joins the top-left corner's lower edge (0 and 3) to the bottom-left
        // corner's upper edge (9 and 10).
        _triangles[30] = 9;
        _triangles[31] = 0;
        _triangles[32] = 3;
        _triangles[33] = 3;
        _triangles[34] = 10;
        _triangles[35] = 9;
        // The bottom edge bridge joins the bottom-left corner's inner edge (11 and 10) to the
        // bottom-right corner's inner edge (13 and 12).
        _triangles[36] = 11;
        _triangles[37] = 10;
        _triangles[38] = 13;
        _triangles[39] = 13;
        _triangles[40] = 12;
        _triangles[41] = 11;
        // The right edge bridge joins the top-right corner's lower edge (4 and 7) to the
        // bottom-right corner's upper edge (13 and 14).
        _triangles[42] = 13;
        _triangles[43] = 4;
        _triangles[44] = 7;
        _triangles[45] = 7;
        _triangles[46] = 14;
        _triangles[47] = 13;

        // The center quad uses the four inner corners 10, 3, 4 and 13; with hole set the middle
        // stays empty.
        if(!hole)
        {
            _triangles[48] = 10;
            _triangles[49] = 3;
            _triangles[50] = 4;
            _triangles[51] = 4;
            _triangles[52] = 13;
            _triangles[53] = 10;
        }
        AssignMesh();
    }

    public void SetColor(Color color)
    {
        // Does nothing before a mesh has been built, so a color set before Init is not applied.
        if(_colors == null || _mesh == null)
            return;

        // Every vertex gets the same color, and only the color array is uploaded again.
        for(int i = 0; i < _colors.Length; ++i)
            _colors[i] = color;

        _mesh.colors = _colors;
    }
}
