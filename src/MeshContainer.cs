/*
 * Holds a mesh's vertex and normal arrays so they can be edited. Update writes them back to the
 * mesh.
 */
using UnityEngine;

public class MeshContainer
{
    public MeshContainer(Mesh m)
    {
        mesh = m;
        vertices = m.vertices;
        normals = m.normals;
    }

    public void Update()
    {
        mesh.vertices = vertices;
        mesh.normals = normals;
    }

    public Mesh mesh;
    public Vector3[] vertices;
    public Vector3[] normals;
}
