// Stand-in for the ProBuilder plug-in's editable mesh (pb_Object) and its faces (pb_Face): the
// vertices, faces made of index triangles, each face's material and colour, and the vertex
// colours the mesh shows. Not the plug-in; plain C# for this project.
using System;
using System.Linq;
using UnityEngine;

namespace ProBuilder2.Common
{
    [Serializable]
    public partial class pb_Face
    {
        /// <summary>Triangles, three indices each, into the object's vertices.</summary>
        public int[] indices;
        /// <summary>Each vertex of the face once.</summary>
        public int[] distinctIndices;
        public Material material;
        public Color color = Color.white;

        public pb_Face(int[] indices)
        {
            this.indices = indices;
            distinctIndices = indices.Distinct().ToArray();
        }
    }

    public partial class pb_Object : MonoBehaviour
    {
        public Vector3[] vertices;
        public pb_Face[] faces;
        /// <summary>The shown mesh's vertex colours, from the faces' colours at the last ToMesh or
        /// RefreshColors.</summary>
        public Color[] colors;

        public void SetFaceMaterial(pb_Face[] faces, Material material)
        {
            foreach (var face in faces)
            {
                face.material = material;
            }
        }

        public void SetFaceColor(pb_Face face, Color color)
        {
            face.color = color;
        }

        /// <summary>Builds the shown mesh from the vertices and faces.</summary>
        public void ToMesh()
        {
            colors = new Color[vertices.Length];
            RefreshColors();
        }

        /// <summary>Would recompute normals and UVs; the stand-in keeps neither.</summary>
        public void Refresh()
        {
        }

        /// <summary>Shows each face's colour on its vertices.</summary>
        public void RefreshColors()
        {
            foreach (var face in faces)
            {
                foreach (int i in face.distinctIndices)
                {
                    colors[i] = face.color;
                }
            }
        }
    }

    public static partial class pb_Constant
    {
        public static readonly Material DefaultMaterial = new Material { name = "Default" };
    }
}
