// Interop.AxisVM: the geometry helper objects (3D line lists, 2D lines and polygons) that the model's calls take.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// A list of 3D line segments. The AxisVM stand-in's AxisVMLines3dClass implements it.
    /// </summary>
    public interface AxisVMLines3d
    {
        int Add([In, Out] ref RLine3d Line);

        int GetItem([In] int Index, [In, Out] ref RLine3d Line);

        /// <summary>
        /// Older callers pass the line by value.
        /// </summary>
        int Add([In] RLine3d Line);
    }

    /// <summary>
    /// A 2D line. The AxisVM stand-in's AxisVMLine2dClass implements it.
    /// </summary>
    public interface AxisVMLine2d
    {
        int SetLinePoints([In, Out] ref RPoint2d StartPoint, [In, Out] ref RPoint2d EndPoint);

        int GetLinePoints([In, Out] ref RPoint2d StartPoint, [In, Out] ref RPoint2d EndPoint);
    }

    /// <summary>
    /// A 2D polygon. The AxisVM stand-in's AxisVMPolygon2dClass implements it.
    /// </summary>
    public interface AxisVMPolygon2d
    {
        int LineCount { get; }

        ELongBoolean Hole { get; set; }

        int AddLine([In] AxisVMLine2d Line);

        /// <summary>
        /// Lines are counted from 1.
        /// </summary>
        [SpecialName]
        AxisVMLine2d get_Line([In] int Index);

        int BulkGetLineData([In, Out] ref Array LineData);
    }

    /// <summary>
    /// A list of 2D polygons. The AxisVM stand-in's AxisVMPolygon2dListClass implements it.
    /// </summary>
    public interface AxisVMPolygon2dList
    {
        int Count { get; }

        AxisVMPolygon2d this[int Index] { get; }

        int Add([In] AxisVMPolygon2d Polygon);

        int Clear();
    }
}
