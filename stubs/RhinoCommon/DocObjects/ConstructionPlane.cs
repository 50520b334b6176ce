// Stand-in for Rhino's SDK (RhinoCommon): Rhino.DocObjects.ConstructionPlane, a viewport's grid plane.
using Rhino.Geometry;

namespace Rhino.DocObjects
{
    public class ConstructionPlane
    {
        public Plane Plane { get; set; } = Plane.WorldXY;
        public double GridSpacing { get; set; } = 1.0;
        public int GridLineCount { get; set; } = 70;
    }
}
