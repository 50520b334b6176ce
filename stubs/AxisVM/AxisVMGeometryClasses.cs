// Stand-in for the AxisVM application (a COM server that cannot run here): the geometry helper objects that the plug-in creates with new.
using System;
using System.Collections.Generic;
using AxisVM.Standin;

namespace AxisVM
{
    /// <summary>A list of 3D lines (polygon outlines of loads); each line is an item holding its RLine3d.</summary>
    public partial class AxisVMLines3dClass
    {
        public override int Add(ref RLine3d Line) => StdAdd("Add", Line);

        public override int GetItem(int Index, ref RLine3d Line)
        {
            if (!(StdItemAt(Index)?.Args?[0] is RLine3d line)) return -1;
            Line = line;
            return Index;
        }
    }

    /// <summary>A 2D line between two points.</summary>
    public partial class AxisVMLine2dClass
    {
        public override int SetLinePoints(ref RPoint2d StartPoint, ref RPoint2d EndPoint)
        {
            StdValues["StartPoint"] = StartPoint;
            StdValues["EndPoint"] = EndPoint;
            return 1;
        }

        public override int GetLinePoints(ref RPoint2d StartPoint, ref RPoint2d EndPoint)
        {
            StartPoint = StdGet<RPoint2d>("StartPoint");
            EndPoint = StdGet<RPoint2d>("EndPoint");
            return 1;
        }
    }

    /// <summary>A 2D polygon: the lines added to it, in order.</summary>
    public partial class AxisVMPolygon2dClass
    {
        public override int LineCount { get => StdItems.Count; }

        public override int AddLine(AxisVMLine2d Line)
        {
            int index = StdAdd("AddLine");
            StdItems[index - 1].Tag = Line;
            return index;
        }

        public override AxisVMLine2d get_Line(int Index) => StdItemAt(Index)?.Tag as AxisVMLine2d;

        public override int BulkGetLineData(ref Array LineData)
        {
            var list = new List<RLine2D>();
            foreach (StandinItem item in StdItems)
            {
                RPoint2d start = default(RPoint2d), end = default(RPoint2d);
                (item.Tag as AxisVMLine2d)?.GetLinePoints(ref start, ref end);
                list.Add(new RLine2D { StartPoint = start, EndPoint = end, Line2DType = ELine2dType.l2dtLINE });
            }
            LineData = list.ToArray();
            return list.Count;
        }
    }

    /// <summary>A list of 2D polygons (a cross-section's outline and holes).</summary>
    public partial class AxisVMPolygon2dListClass
    {
        public override int Add(AxisVMPolygon2d Polygon)
        {
            int index = StdAdd("Add");
            StdItems[index - 1].Tag = Polygon;
            return index;
        }

        public override AxisVMPolygon2d this[int Index] { get => StdItemAt(Index)?.Tag as AxisVMPolygon2d; }
    }
}
