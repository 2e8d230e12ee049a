using UnityEngine;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;
using ProBuilder2.Math;

/**
 * This script shows how ProBuilder can be used to access, deform, and modify mesh elements at runtime.
 * This shows how to access face and vertex data.
 * This example also demonstrates modifying vertex attributes like color, and applying changes to the renderer.
 */
public class HighlightNearestFace : MonoBehaviour
{
	pb_Object target;						// Instance of the target pb_Object.
	pb_Face nearest;						// The current nearest face
	public float travel = 50f;				// The distance the sphere travels.
	public float speed = .2f;				// How quickly the sphere moves.

	void Start()
	{
		target = pb_ShapeGenerator.PlaneGenerator(travel, travel, 25, 25, Axis.Up, false);	// Create a plane (normal: UP)
		target.SetFaceMaterial(target.faces, pb_Constant.DefaultMaterial);
		// The plane is centred on its pivot. Shifting it by half of travel makes it cover
		// 0..travel on X and Z, which is the range the sphere wanders over.
		target.transform.position = new Vector3(travel*.5f, 0f, travel*.5f);			// Position it so the corner starts at world origin

		target.ToMesh();																// You need to call ToMesh and Refresh, or just Optimize after making any modifications to a pb_Object.
		target.Refresh();

		Camera cam = Camera.main;														// Position the Camera so it looks down on the plane.
		cam.transform.position = new Vector3(25f, 40f, 0f);
		cam.transform.localRotation = Quaternion.Euler(new Vector3(65f, 0f, 0f));
	}

	// color faces near the sphere and return them to white when leaving
	void Update()
	{
		// Scaling by speed sets how fast the noise is sampled, and so how fast the sphere drifts.
		float sx = Time.time * speed;

		/// move this object around to highlight nearby vertices
		Vector3 pos = new Vector3( Mathf.PerlinNoise(sx, sx) * travel, 2f, Mathf.PerlinNoise(sx+1f, sx+1f) * travel );
		transform.position = pos;

		if(target == null)
		{
			Debug.LogWarning("Missing the ProBuilder Mesh target!");
			return;
		}


		// Face centres are in the mesh's local space, so the sphere's position is converted before
		// distances are compared.
		Vector3 localPoint = target.transform.InverseTransformPoint(transform.position);

		// Reset the previous highlight first, or every face that was ever nearest would stay blue.
		if(nearest != null)
		{
			target.SetFaceColor(nearest, Color.white );
		}

		int v_len = target.faces.Length;
		float leastDistance = Mathf.Infinity;
		// Seeding with faces[0] requires at least one face.
		nearest = target.faces[0];							// For demonstration purposes, this is pretty inefficient seeing as it goes through the whole vertex array
		for(int i = 0; i < v_len; i++)						// every frame, but whatever.  We're here to learn, right?
		{
			float dist = Vector3.Distance(localPoint, FaceCenter(target, target.faces[i]));

			// A strict comparison keeps the first face found when two are equally close.
			if(dist < leastDistance)
			{
				leastDistance = dist;
				nearest = target.faces[i];
			}
		}

		target.SetFaceColor(nearest, Color.blue);
		// Applies the colour changes to the rendered mesh; without it, SetFaceColor has no visible
		// effect.
		target.RefreshColors();
	}

	// Note that we need to pass through every face and check it's indices against the vertex array.  Not efficient at all, but it illustrates
	// how A. ProBuilder Faces are simple index references to the pb_Object vertex array, and B, how to get the center of a face.  Obviously if
	// you need to do this a lot, your best bet is to populate a dictionary with per-face data so you can cut out the middle man (e.g., loops).


	// Given a pb_Face, return the centeral point.
	Vector3 FaceCenter(pb_Object pb, pb_Face face)
	{
		Vector3[] vertices 	= pb.vertices;
		Vector3 v 			= Vector3.zero;

		// Distinct indices count shared corners once. A quad's two triangles list 6 indices but
		// only 4 distinct corners, so it averages over 4.
		foreach( int i in face.distinctIndices )
		{
			v.x += vertices[i].x;
			v.y += vertices[i].y;
			v.z += vertices[i].z;
		}

		// A face with no distinct indices would make this 0/0 and give NaN.
		float c = face.distinctIndices.Length;
		v.x /= c; v.y /= c; v.z /= c;

		return v;
	}
}
