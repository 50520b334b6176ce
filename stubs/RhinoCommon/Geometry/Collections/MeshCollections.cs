// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Collections, the lists of a Mesh (vertices, faces, topology).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry.Collections
{
    /// <summary>The vertices of a mesh.</summary>
    public class MeshVertexList : IEnumerable<Point3f>
    {
        private readonly Mesh m_mesh;
        internal MeshVertexList(Mesh mesh) { m_mesh = mesh; }
        public int Count => m_mesh.m_vertices.Count;
        public Point3f this[int index] { get => m_mesh.m_vertices[index]; set { m_mesh.m_vertices[index] = value; m_mesh.m_version++; } }
        public int Add(float x, float y, float z) { m_mesh.m_vertices.Add(new Point3f(x, y, z)); m_mesh.m_version++; return Count - 1; }
        public int Add(double x, double y, double z) => Add((float)x, (float)y, (float)z);
        public int Add(Point3f vertex) { m_mesh.m_vertices.Add(vertex); m_mesh.m_version++; return Count - 1; }
        public int Add(Point3d vertex) => Add((Point3f)vertex);
        public void Clear() { m_mesh.m_vertices.Clear(); m_mesh.m_version++; }
        public IEnumerator<Point3f> GetEnumerator() => m_mesh.m_vertices.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The faces of a mesh.</summary>
    public class MeshFaceList : IEnumerable<MeshFace>
    {
        private readonly Mesh m_mesh;
        internal MeshFaceList(Mesh mesh) { m_mesh = mesh; }
        public int Count => m_mesh.m_faces.Count;
        public MeshFace this[int index] { get => m_mesh.m_faces[index]; set { m_mesh.m_faces[index] = value; m_mesh.m_version++; } }
        public int AddFace(MeshFace face) { m_mesh.m_faces.Add(face); m_mesh.m_version++; return Count - 1; }
        public int AddFace(int vertex1, int vertex2, int vertex3) => AddFace(new MeshFace(vertex1, vertex2, vertex3));
        public int AddFace(int vertex1, int vertex2, int vertex3, int vertex4) => AddFace(new MeshFace(vertex1, vertex2, vertex3, vertex4));
        public MeshFace GetFace(int index) => m_mesh.m_faces[index];
        /// <summary>
        /// An out-of-range face index throws here, whereas RhinoCommon returns false instead.
        /// </summary>
        public bool GetFaceVertices(int faceIndex, out Point3f a, out Point3f b, out Point3f c, out Point3f d)
        {
            var f = m_mesh.m_faces[faceIndex];
            var v = m_mesh.m_vertices;
            a = v[f.A]; b = v[f.B]; c = v[f.C]; d = v[f.D];
            return true;
        }
        public void Clear() { m_mesh.m_faces.Clear(); m_mesh.m_version++; }
        public void RemoveAt(int index) { m_mesh.m_faces.RemoveAt(index); m_mesh.m_version++; }
        public IEnumerator<MeshFace> GetEnumerator() => m_mesh.m_faces.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Mesh vertices merged by location: topology vertex i stands for every mesh vertex at that point.</summary>
    public class MeshTopologyVertexList : IEnumerable<Point3f>
    {
        private readonly List<Point3f> m_points = new List<Point3f>();
        private readonly int[] m_topoIndex;

        internal MeshTopologyVertexList(Mesh mesh)
        {
            m_topoIndex = new int[mesh.m_vertices.Count];
            var byPoint = new Dictionary<Point3f, int>();
            for (int i = 0; i < mesh.m_vertices.Count; i++)
            {
                var p = mesh.m_vertices[i];
                if (!byPoint.TryGetValue(p, out int t))
                {
                    t = m_points.Count; byPoint[p] = t;
                    m_points.Add(p);
                }
                m_topoIndex[i] = t;
            }
        }

        public int Count => m_points.Count;
        /// <summary>
        /// This stub gives the indexer no setter, while RhinoCommon lets a topology vertex be set,
        /// which moves every mesh vertex it stands for.
        /// </summary>
        public Point3f this[int topologyVertexIndex] { get => m_points[topologyVertexIndex]; }
        public int TopologyVertexIndex(int vertexIndex) => m_topoIndex[vertexIndex];
        public IEnumerator<Point3f> GetEnumerator() => m_points.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The edges between topology vertices, each with the faces that share it.</summary>
    public class MeshTopologyEdgeList
    {
        private readonly MeshTopologyVertexList m_vertices;
        private readonly List<IndexPair> m_edges = new List<IndexPair>();
        private readonly List<List<int>> m_faces = new List<List<int>>();
        private readonly List<List<int>> m_faceEdges = new List<List<int>>();

        internal MeshTopologyEdgeList(Mesh mesh, MeshTopologyVertexList vertices)
        {
            m_vertices = vertices;
            var byPair = new Dictionary<long, int>();
            for (int fi = 0; fi < mesh.m_faces.Count; fi++)
            {
                var c = mesh.m_faces[fi].Corners;
                m_faceEdges.Add(new List<int>());
                for (int k = 0; k < c.Length; k++)
                {
                    int a = m_vertices.TopologyVertexIndex(c[k]), b = m_vertices.TopologyVertexIndex(c[(k + 1) % c.Length]);
                    if (a == b) continue;
                    int lo = Math.Min(a, b), hi = Math.Max(a, b);
                    long key = ((long)lo << 32) | (uint)hi;
                    if (!byPair.TryGetValue(key, out int e))
                    {
                        e = m_edges.Count; byPair[key] = e;
                        m_edges.Add(new IndexPair(lo, hi)); m_faces.Add(new List<int>());
                    }
                    if (!m_faces[e].Contains(fi)) m_faces[e].Add(fi);
                    m_faceEdges[fi].Add(e);
                }
            }
        }

        public int Count => m_edges.Count;
        public IndexPair GetTopologyVertices(int topologyEdgeIndex) => m_edges[topologyEdgeIndex];
        public int[] GetConnectedFaces(int topologyEdgeIndex) => m_faces[topologyEdgeIndex].ToArray();
        // The face's edges in the order they run around its boundary.
        public int[] GetEdgesForFace(int topologyFaceIndex) => m_faceEdges[topologyFaceIndex].ToArray();
        public Line EdgeLine(int topologyEdgeIndex)
        {
            var e = m_edges[topologyEdgeIndex];
            return new Line(m_vertices[e.I], m_vertices[e.J]);
        }
    }
}
