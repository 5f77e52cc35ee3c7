/*
 * On Awake, copies the serialized points, triangles, uvs and normals into this object's MeshFilter
 * mesh.
 */
using UnityEngine;

public class GUI_Implementation : MonoBehaviour
{
	public Vector3[] points;
	public int[] triangles;
	public Vector2[] uvs;
	public Vector3[] normals;

	void Awake()
	{
		MeshFilter mf = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
		GUI_Implementation mg = (GUI_Implementation)gameObject.GetComponent(typeof(GUI_Implementation));

		mf.mesh.vertices = mg.points;
		// Set after vertices, since Unity checks triangle indices against the current vertex
		// count.
		mf.mesh.triangles = mg.triangles; 
		mf.mesh.uv = mg.uvs;
		mf.mesh.normals = mg.normals;
	}
}
