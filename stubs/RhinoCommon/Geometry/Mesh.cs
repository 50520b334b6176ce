// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Mesh and MeshFace, a polygon mesh of triangles and quads.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
    /// <summary>A triangle (C == D) or quad face by vertex indices.</summary>
    [Serializable]
    public struct MeshFace : IEquatable<MeshFace>
    {
        public MeshFace(int a, int b, int c) { A = a; B = b; C = c; D = c; }
        public MeshFace(int a, int b, int c, int d) { A = a; B = b; C = c; D = d; }
        public int A { get; set; }
        public int B { get; set; }
        public int C { get; set; }
        public int D { get; set; }
        public int this[int index]
        {
            get { switch (index) { case 0: return A; case 1: return B; case 2: return C; case 3: return D; default: throw new IndexOutOfRangeException(); } }
            set { switch (index) { case 0: A = value; break; case 1: B = value; break; case 2: C = value; break; case 3: D = value; break; default: throw new IndexOutOfRangeException(); } }
        }
        public bool IsTriangle => C == D;
        public bool IsQuad => C != D;
        public bool IsValid() => A >= 0 && B >= 0 && C >= 0 && D >= 0 && A != B && B != C && C != A && (IsTriangle || (D != A && D != B));
        public bool IsValid(int vertexCount) => IsValid() && A < vertexCount && B < vertexCount && C < vertexCount && D < vertexCount;
        public static MeshFace Unset => new MeshFace(-1, -1, -1, -1);
        /// <summary>The distinct corner indices, in order.</summary>
        internal int[] Corners => IsQuad ? new[] { A, B, C, D } : new[] { A, B, C };
        public bool Equals(MeshFace other) => A == other.A && B == other.B && C == other.C && D == other.D;
        public override bool Equals(object obj) => obj is MeshFace f && Equals(f);
        public override int GetHashCode() => A ^ (B << 8) ^ (C << 16) ^ (D << 24);
        public override string ToString() => IsQuad ? $"Q({A}, {B}, {C}, {D})" : $"T({A}, {B}, {C})";
    }

    /// <summary>
    /// A mesh: vertices, faces, vertex and face normals. Topology (coincident vertices merged,
    /// shared edges) is computed from the current vertices and faces when asked for.
    /// </summary>
    [Serializable]
    public class Mesh : GeometryBase
    {
        internal readonly List<Point3f> m_vertices = new List<Point3f>();
        internal readonly List<MeshFace> m_faces = new List<MeshFace>();

        public Mesh() { }

        public MeshVertexList Vertices => new MeshVertexList(this);
        public MeshFaceList Faces => new MeshFaceList(this);

        /// <summary>Bumped by every change of vertices or faces; the topology is rebuilt when it moves.</summary>
        internal int m_version;
        private MeshTopologyVertexList m_topologyVertices;
        private MeshTopologyEdgeList m_topologyEdges;
        private int m_topologyVersion = -1;

        public MeshTopologyVertexList TopologyVertices { get { UpdateTopology(); return m_topologyVertices; } }
        public MeshTopologyEdgeList TopologyEdges { get { UpdateTopology(); return m_topologyEdges; } }
        private void UpdateTopology()
        {
            if (m_topologyVersion == m_version && m_topologyVertices != null) return;
            m_topologyVertices = new MeshTopologyVertexList(this);
            m_topologyEdges = new MeshTopologyEdgeList(this, m_topologyVertices);
            m_topologyVersion = m_version;
        }

        public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Mesh;
        public override bool IsValid => m_vertices.Count > 0 && m_faces.Count > 0 && m_faces.All(f => f.IsValid(m_vertices.Count));
        /// <summary>Closed when every topology edge has two faces.</summary>
        public bool IsClosed
        {
            get
            {
                var e = TopologyEdges;
                if (e.Count == 0) return false;
                for (int i = 0; i < e.Count; i++) if (e.GetConnectedFaces(i).Length != 2) return false;
                return true;
            }
        }

        /// <summary>
        /// Only vertex positions are transformed, because this stub stores no normals;
        /// RhinoCommon's Mesh.Transform also transforms the vertex and face normals.
        /// </summary>
        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < m_vertices.Count; i++) m_vertices[i] = (Point3f)(xform * (Point3d)m_vertices[i]);
            m_version++;
            return true;
        }
        public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(m_vertices.Select(v => (Point3d)v));
        public override GeometryBase Duplicate() => DuplicateMesh();
        public Mesh DuplicateMesh()
        {
            var m = new Mesh();
            m.m_vertices.AddRange(m_vertices); m.m_faces.AddRange(m_faces);
            return m;
        }
    }
}
