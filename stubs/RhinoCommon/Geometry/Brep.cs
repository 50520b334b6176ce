// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Brep and Surface, which the plug-in only names in using aliases.
using System;

namespace Rhino.Geometry
{
    /// <summary>A surface (no geometry is held: the plug-in creates none).</summary>
    [Serializable]
    public abstract class Surface : GeometryBase
    {
        public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Surface;
    }

    /// <summary>A boundary representation (no geometry is held: the plug-in creates none).</summary>
    [Serializable]
    public class Brep : GeometryBase
    {
        public override DocObjects.ObjectType ObjectType => DocObjects.ObjectType.Brep;
        public override bool Transform(Transform xform) => true;
        public override BoundingBox GetBoundingBox(bool accurate) => BoundingBox.Empty;
        public override GeometryBase Duplicate() => new Brep();
    }
}
