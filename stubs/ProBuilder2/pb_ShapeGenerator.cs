// Stand-in for the ProBuilder plug-in's shape generator: a flat plane as a grid of quads, each
// quad a face of two triangles with its own four vertices. Not the plug-in; plain C# for this
// project.
using System.Collections.Generic;
using ProBuilder2.Common;
using ProBuilder2.Math;
using UnityEngine;

namespace ProBuilder2.Math
{
    /// <summary>The direction a generated plane faces (the project builds upward planes).</summary>
    public enum Axis
    {
        Up,
    }
}

namespace ProBuilder2.MeshOperations
{
    public static partial class pb_ShapeGenerator
    {
        /// <summary>A width x height plane on X and Z, centred on its object, cut into
        /// widthCuts x heightCuts faces.</summary>
        public static pb_Object PlaneGenerator(float width, float height, int widthCuts, int heightCuts, Axis axis, bool smooth)
        {
            var vertices = new List<Vector3>();
            var faces = new List<pb_Face>();
            float w = width / widthCuts, h = height / heightCuts;
            for (int row = 0; row < heightCuts; row++)
            {
                for (int col = 0; col < widthCuts; col++)
                {
                    float x = col * w - width / 2, z = row * h - height / 2;
                    int n = vertices.Count;
                    vertices.Add(new Vector3(x, 0, z));
                    vertices.Add(new Vector3(x + w, 0, z));
                    vertices.Add(new Vector3(x, 0, z + h));
                    vertices.Add(new Vector3(x + w, 0, z + h));
                    faces.Add(new pb_Face(new[] { n, n + 2, n + 1, n + 1, n + 2, n + 3 }));
                }
            }
            var pb = new GameObject("Plane").AddComponent<pb_Object>();
            pb.vertices = vertices.ToArray();
            pb.faces = faces.ToArray();
            return pb;
        }
    }
}
