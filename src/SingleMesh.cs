/*
 * Builds simple meshes in code on a GameObject named MyCell: a flat grid, a tetrahedron, a disc, a
 * ring and a sphere. Each ContextMenu method, run from the component's Inspector menu, fills the
 * shared vertices, uv and triangles fields through the Set helpers. It then calls CreateMyMesh,
 * which copies those arrays into a new Mesh. Every draw overwrites the fields, so each helper
 * relies only on what the earlier step of the same draw left there.
 */
using UnityEngine;

public class SingleMesh : MonoBehaviour
{
   public Material mat;
   public int size = 1;
   public int segment = 5;
   private Vector3[] vertices;
   private Vector2[] uv;
   private int[] triangles;
       
   private void SetVerticesUV()
   {
       // A grid of segment cells per side needs segment+1 points per side. With segment 5 and size
       // 1, that gives 36 vertices 0.2 apart on the XZ plane, stored row by row along X.
       vertices = new Vector3[(segment + 1) * (segment + 1)];
       uv = new Vector2[vertices.Length];
       int index = 0;
       float DistanceStep = size / (float)segment;
       for (int lat = 0; lat < segment + 1; lat++)
       {
           for (int ls = 0; ls < segment+1; ls++)
           {
               vertices[index] = new Vector3(ls*DistanceStep, 0, lat* DistanceStep);
               uv[index] = new Vector2(ls / (float)segment, lat / (float)segment);
               index++;
           }
       }
   }
   private void SetTriangles()
   {
       // Each cell becomes two triangles; off is the row stride, so the first cell with segment 5
       // gives 0,6,1 and 0,5,6 as start, start+off+1, start+1 and start, start+off, start+off+1.
       triangles = new int[segment * segment * 6];
       int count = 0;
       for (int lat = 0; lat < segment; lat++)
       {
           for (int ls = 0; ls < segment; ls++)
           {
               int off = segment + 1 ;
               int start = ls + lat * off;
               triangles[count] = start;
               triangles[count + 1] = start + off+1;
               triangles[count + 2] = start + 1;
               triangles[count + 3] = start;
               triangles[count + 4] = start + off;
               triangles[count + 5] = start + off+1;
               count += 6;
           }
       }
   }
   private void SetTriangleUV()
   {
       // Every consecutive three vertices get one triangle's UV corners; leftover vertices past a
       // multiple of three stay at (0,0).
       uv = new Vector2[vertices.Length];
       for (int i = 0; i < vertices.Length-2; i+=3)
       {
           uv[i] = new Vector2(0, 0);
           uv[i + 1] = new Vector2(1, 0);
           uv[i + 2] = new Vector2(0, 1);
       }
   }
   private void SetQuadUV()
   {
       uv = new Vector2[vertices.Length];
       for (int i = 0; i < vertices.Length-3; i+=4)
       {
           uv[i] = new Vector2(0, 0);
           uv[i + 1] = new Vector2(1, 0);
           uv[i + 2] = new Vector2(0, 1);
           uv[i + 3] = new Vector2(1, 1);
       }
   }
   private void SetQuadOrder()
   {
       // Four vertices per quad need six indices, hence Length/2*3; quad n uses vertices 4n to
       // 4n+3, split along the v+1 to v+2 diagonal.
       triangles = new int[vertices.Length / 2 * 3];
       for (int i = 0; i < triangles.Length-5; i+=6)
       {
           int v = i / 6 * 4;
           triangles[i] = v;
           triangles[i + 1] = v+1;
           triangles[i + 2] = v+2;
           triangles[i + 3] = v+1;
           triangles[i + 4] = v+3;
           triangles[i + 5] = v+2;
       }
   }
   private void SetTriangleOrder()
   {
       // Each vertex is used once in array order, so vertices must already be laid out three per
       // triangle.
       triangles = new int[vertices.Length];
       for (int i = 0; i < triangles.Length; i++)
       {
           triangles[i] = i;
       }
   }
   private void CreateMyMesh()
   {
       // Reusing MyCell and its components means repeated draws replace the shown mesh instead of
       // adding objects.
       GameObject go = GameObject.Find("MyCell");
       if (go == null)
       {
           go = new GameObject();
           go.name = "MyCell";
       }

       Mesh mesh = new Mesh();
       mesh.Clear();
       // Vertices are set before triangles so the indices fit the vertex count, and uv must match
       // the vertex count, which every setter ensures.
       mesh.vertices = vertices;
       mesh.uv = uv;
       mesh.triangles = triangles;
       mesh.RecalculateNormals();
       mesh.RecalculateBounds();

       MeshFilter meshFilter = go.GetComponent<MeshFilter>();
       if (meshFilter == null)
       {
           meshFilter = go.AddComponent<MeshFilter>();
       }
       meshFilter.mesh = mesh;
       MeshRenderer meshRenderer = go.GetComponent<MeshRenderer>();
       if (meshRenderer == null)
       {
           meshRenderer = go.AddComponent<MeshRenderer>();
       }
       meshRenderer.material = mat;
   }
   [ContextMenu("正方形")]
   private void DrawZhengfangXing()
    {
        SetVerticesUV();
        SetTriangles();
        CreateMyMesh();
    }
    [ContextMenu("三棱锥")]
    private void DrawSanLingzhui()
    {
        // Four faces with corners at the origin and the unit X, Y and Z points, duplicated per
        // face so each face gets its own UVs and normal.
        vertices = new Vector3[3*4];
        vertices[0] = new Vector3(0, 0, 0);
        vertices[1] = new Vector3(0, 1, 0);
        vertices[2] = new Vector3(1, 0, 0);
        vertices[3] = new Vector3(0, 0, 1);
        vertices[4] = new Vector3(0, 0,0);
        vertices[5] = new Vector3(1, 0, 0);
        vertices[6] = new Vector3(1, 0, 0);
        vertices[7] = new Vector3(0, 1, 0);
        vertices[8] = new Vector3(0,0, 1);
        vertices[9] = new Vector3(0, 0, 1);
        vertices[10] = new Vector3(0, 1, 0);
        vertices[11] = new Vector3(0, 0, 0);
        SetTriangleUV();
        SetTriangleOrder();
        CreateMyMesh();
    }
    [ContextMenu("圆")]
    private void DrawYuan()
    {
        int circleNum = 36;
        // This makes 36 wedges of 10 degrees in the XY plane with radius 1; x uses sine and y
        // cosine, so wedge 0 starts at (0,1,0).
        float PerOrderAngle = Mathf.PI * 2 / circleNum;
        vertices = new Vector3[circleNum * 3];
        for (int i = 0; i < circleNum; i++)
        {
            int index = i * 3;
            vertices[index] = new Vector3(0, 0,0);
            index++;
            vertices[index] = new Vector3(Mathf.Sin(i * PerOrderAngle), Mathf.Cos(i * PerOrderAngle), 0);
            index++;
            vertices[index] = new Vector3(Mathf.Sin((i + 1) * PerOrderAngle), Mathf.Cos((i + 1) * PerOrderAngle), 0);
        }
        SetTriangleUV();
        SetTriangleOrder();
        CreateMyMesh();
    }
    [ContextMenu("圆环")]
    private void DrawYuanHuan()
    {
        int circleNum = 36;
        float PerOrderAngle = Mathf.PI * 2 / circleNum;
        // Each segment is an outer pair at radius 1 followed by the same angles halved to radius
        // 0.5, the order SetQuadOrder and SetQuadUV expect.
        vertices = new Vector3[circleNum * 4];
        for (int i = 0; i < circleNum; i++)
        {
            int index = i * 4;
            vertices[index] = new Vector3(Mathf.Sin(i * PerOrderAngle), Mathf.Cos(i * PerOrderAngle), 0);
            index++;
            vertices[index] = new Vector3(Mathf.Sin((i + 1) * PerOrderAngle), Mathf.Cos((i + 1) * PerOrderAngle), 0);
            index++;
            vertices[index] = new Vector3(Mathf.Sin(i * PerOrderAngle), Mathf.Cos(i * PerOrderAngle), 0)/2;
            index++;
            vertices[index] = new Vector3(Mathf.Sin((i + 1) * PerOrderAngle), Mathf.Cos((i + 1) * PerOrderAngle), 0) / 2;

        }
        SetQuadUV();
        SetQuadOrder();
        CreateMyMesh();
    }
    [ContextMenu("球")]
    private void DrawQiu()
    {
        SetSphere();
        CreateMyMesh();
    }
    /// <summary>
    /// u in [0,1] is a full turn around the Z axis, and v in [0,1] runs from pole (0,0,1) to
    /// (0,0,-1) on the unit sphere.
    /// </summary>
    private Vector3 GetPoint(float u, float v)
    {
        float t = Mathf.Sin(Mathf.PI * v) * Mathf.Cos(2f * Mathf.PI * u);
        float s = Mathf.Sin(Mathf.PI * v) * Mathf.Sin(2f * Mathf.PI * u);
        float r = Mathf.Cos(Mathf.PI * v);
        return new Vector3(t, s, r);
    }
    private void SetSphere()
    {
        int lsSegment = 50;
        int latSegment = 50;
        // 50 caps triangles at each pole use 300 vertices and 48 rows of 50 quads use 9600;
        // indices total 150+150+14400=14700.
        vertices = new Vector3[ 6*lsSegment+(latSegment-2)*lsSegment*4];
        triangles = new int[6 * lsSegment + (latSegment - 2) * lsSegment * 4/2*3];

        uv = new Vector2[vertices.Length];
        float lsS =  1 / (float)lsSegment;
        float latS =  1 / (float)latSegment;
        int verIndex = 0;
        int triIndex = 0;
        float lsPos = 0;
        float latPos = 0;
        for (int i = 0; i < lsSegment; i++)
        {
            // The top cap repeats the pole in every triangle so its u coordinate can follow the
            // wedge.
            int start = verIndex;
            vertices[verIndex] = GetPoint(0,0);
            uv[verIndex] = new Vector2(lsPos,0);
            verIndex++;

            vertices[verIndex] = GetPoint(lsPos, latS);
            uv[verIndex] = new Vector2(lsPos, latS);
            verIndex++;

            vertices[verIndex] = GetPoint(lsPos+ lsS, latS);
            uv[verIndex] = new Vector2(lsPos + lsS, latS);
            verIndex++;
            lsPos += lsS;

            triangles[triIndex] = start;
            triIndex++;
            triangles[triIndex] = start+1;
            triIndex++;
            triangles[triIndex] = start +2;
            triIndex++;

        }
        lsPos = 0;
        latPos = latS;
        // Middle rows cover v from latS to 1-latS, and each quad has its own four vertices.
        for (int lat = 1; lat < latSegment-1; lat++)
        {
            for (int ls = 0; ls < lsSegment; ls++)
            {
                int start = verIndex;
                vertices[verIndex] = GetPoint(lsPos, latPos);
                uv[verIndex] = new Vector2(lsPos, latPos);
                verIndex++;

                vertices[verIndex] = GetPoint(lsPos+ lsS, latPos);
                uv[verIndex] = new Vector2(lsPos+ lsS, latPos);
                verIndex++;

                vertices[verIndex] = GetPoint(lsPos, latPos +latS);
                uv[verIndex] = new Vector2(lsPos, latPos + latS);
                verIndex++;

                vertices[verIndex] = GetPoint(lsPos + lsS, latPos + latS);
                uv[verIndex] = new Vector2(lsPos + lsS, latPos + latS);
                verIndex++;
                lsPos += lsS;

                triangles[triIndex] = start;
                triIndex++;
                triangles[triIndex] = start +2;
                triIndex++;
                triangles[triIndex] = start + 1;
                triIndex++;
                triangles[triIndex] = start + 1;
                triIndex++;
                triangles[triIndex] = start + 2;
                triIndex++;
                triangles[triIndex] = start + 3;
                triIndex++;
            }
            latPos += latS;
            lsPos = 0;
        }
        lsPos = 0;
        for (int i = 0; i < lsSegment; i++)
        {
            // The bottom cap mirrors the top at v=1, with the last two indices swapped to reverse
            // its winding.
            int start = verIndex;
             
            vertices[verIndex] = GetPoint(0,1);
            uv[verIndex] = new Vector2(lsPos, 1);
            verIndex++;

            vertices[verIndex] = GetPoint(lsPos, 1- latS);
            uv[verIndex] = new Vector2(lsPos, 1- latS);
            verIndex++;

            vertices[verIndex] = GetPoint(lsPos + lsS, 1- latS);
            uv[verIndex] = new Vector2(lsPos + lsS, 1- latS);
            verIndex++;
            lsPos += lsS;
            triangles[triIndex] = start;
            triIndex++;
            triangles[triIndex] = start + 2;
            triIndex++;
            triangles[triIndex] = start + 1;
            triIndex++;
        }
    }
}
