// Stand-in for Rhino's SDK (RhinoCommon): Rhino.DocObjects.ObjectType, the kinds of geometry objects.
using System;

namespace Rhino.DocObjects
{
    [Flags]
    public enum ObjectType : uint
    {
        None = 0,
        Point = 1,
        PointSet = 2,
        Curve = 4,
        Surface = 8,
        Brep = 0x10,
        Mesh = 0x20,
        AnyObject = 0xFFFFFFFF,
    }
}
