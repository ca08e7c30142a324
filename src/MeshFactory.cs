/*
 * Builds a flat ring-sector mesh in the XZ plane, symmetric about +X, between innerRadius and
 * radius. It places inner/outer vertex pairs along the arc, joins neighbouring pairs into
 * two-triangle quads, then maps positions to UVs.
 */
using UnityEngine;

public class MeshFactory
{
    public Mesh Create(float radius, int segments, float innerRadius, float angleDegree)
    {
        if (segments <= 0)
        {
            segments = 1;
        }

        Mesh mesh = new Mesh();
        // Each of segments+1 arc steps adds an inner and an outer vertex; 3 segments gives 8.
        int pointCount = segments * 2 + 2;
        Vector3[] vertices = new Vector3[pointCount];

        float angle = Mathf.Deg2Rad * angleDegree;
        // Sweeps from +angle/2 down to -angle/2.
        float currentAngle = angle / 2f;
        float delta = angle / segments;

        int i;
        for (i = 0; i < pointCount; i += 2)
        {
            float cosCurrent = Mathf.Cos(currentAngle);
            float sinCurrent = Mathf.Sin(currentAngle);

            vertices[i] = new Vector3(cosCurrent * innerRadius, 0f, sinCurrent * innerRadius);
            vertices[i + 1] = new Vector3(cosCurrent * radius, 0f, sinCurrent * radius);

            currentAngle -= delta;
        }

        int triangleIndexCount = segments * 6;
        int[] triangleIndex = new int[triangleIndexCount];

        i = 0;
        int p = 0;
        while (i < triangleIndexCount)
        {
            // p and p+1 are the inner and outer vertices at one step, and p+2 and p+3 are the pair
            // at the next step.
            triangleIndex[i] = p;
            triangleIndex[i + 1] = p + 1;
            triangleIndex[i + 2] = p + 3;

            triangleIndex[i + 3] = p + 3;
            triangleIndex[i + 4] = p + 2;
            triangleIndex[i + 5] = p;

            i += 6;
            p += 2;
        }

        Vector2[] uv = new Vector2[pointCount];
        for (int j = 0; j < pointCount; j++)
        {
            // Maps x and z from the range -radius to radius into 0 to 1; the outer vertex at angle
            // 0 gets 1, 0.5.
            uv[j] = new Vector2(vertices[j].x / radius / 2f + 0.5f, vertices[j].z / radius / 2f + 0.5f);
        }

        mesh.vertices = vertices;
        mesh.triangles = triangleIndex;
        mesh.uv = uv;

        return mesh;
    }
}
