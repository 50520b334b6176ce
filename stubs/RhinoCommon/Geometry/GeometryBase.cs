// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.GeometryBase, the root of the geometry classes.
using System;

namespace Rhino.Geometry
{
    /// <summary>Base of every geometry object: bounding box, transforms, duplication.</summary>
    [Serializable]
    public abstract class GeometryBase : IDisposable
    {
        public virtual bool IsValid => true;
        public virtual DocObjects.ObjectType ObjectType => DocObjects.ObjectType.None;

        /// <summary>Moves, rotates, scales, ... the geometry in place.</summary>
        public abstract bool Transform(Transform xform);

        public abstract BoundingBox GetBoundingBox(bool accurate);

        public abstract GeometryBase Duplicate();
        public GeometryBase DuplicateShallow() => Duplicate();

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
    }
}
