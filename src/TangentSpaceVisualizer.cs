/*
 * Draws editor gizmos for every vertex of the shared mesh: a green normal, a red tangent and a
 * blue binormal. Each line is scale long and lifted offset along the normal so the surface does
 * not hide it.
 */
using UnityEngine;

public class TangentSpaceVisualizer : MonoBehaviour
{
    public float offset = 0.01f;
    public float scale = 0.1f;
    void OnDrawGizmos() {
        MeshFilter filter = GetComponent<MeshFilter>();
        
        if (filter) {
            Mesh mesh = filter.sharedMesh;
            
            if (mesh) {
                ShowTangentSpace(mesh);
            }
        }
    }

    /// <summary>
    /// The three arrays are read with the same index, so the mesh needs a normal and a tangent for
    /// every vertex.
    /// </summary>
    void ShowTangentSpace (Mesh mesh) {
        Vector3[] vertices = mesh.vertices;
        Vector3[] normals = mesh.normals;
        Vector4[] tangents = mesh.tangents;
        
        for (int i = 0; i < vertices.Length; i++) {
            // TransformDirection takes the tangent as a Vector3, which drops w, so w is passed
            // separately.
            ShowTangentSpace(transform.TransformPoint(vertices[i]),
                             transform.TransformDirection(normals[i]), transform.TransformDirection(tangents[i]), tangents[i].w);
        }
    }

    void ShowTangentSpace (Vector3 vertex, Vector3 normal, Vector3 tangent, float binormalSign)
    {
        vertex += normal * offset;
        
        Gizmos.color = Color.green;
        Gizmos.DrawLine(vertex, vertex + normal * scale);

        Gizmos.color = Color.red;
        Gizmos.DrawLine(vertex, vertex + tangent * scale);
        
        // The tangent's w sign flips the binormal. For example, w of -1 points the blue line the
        // opposite way.
        Vector3 binormal = Vector3.Cross(normal, tangent) * binormalSign;
        
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(vertex, vertex + binormal * scale);
    }
}
