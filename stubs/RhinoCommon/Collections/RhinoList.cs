// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Collections lists (RhinoList<T>, Point3dList).
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.Collections
{
    /// <summary>A growable list.</summary>
    [Serializable]
    public class RhinoList<T> : List<T>
    {
        public RhinoList() { }
        public RhinoList(int initialCapacity) : base(initialCapacity) { }
        public RhinoList(IEnumerable<T> collection) : base(collection ?? Enumerable.Empty<T>()) { }
    }

    /// <summary>A list of points.</summary>
    [Serializable]
    public class Point3dList : RhinoList<Point3d>
    {
        public Point3dList() { }
        public Point3dList(int initialCapacity) : base(initialCapacity) { }
        public Point3dList(IEnumerable<Point3d> collection) : base(collection) { }

        public BoundingBox BoundingBox => new BoundingBox(this);
        public void Transform(Transform xform) { for (int i = 0; i < Count; i++) this[i] = xform * this[i]; }
    }
}
