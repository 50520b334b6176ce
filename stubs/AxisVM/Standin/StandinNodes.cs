// Stand-in for the AxisVM application (a COM server that cannot run here): the nodes of a model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AxisVM.Standin
{
    /// <summary>
    /// Each node is an item whose Args[0] is its RPoint3d. A node added where one already stands
    /// (within 1e-6) is not added again: its index is returned.
    /// </summary>
    public partial class StandinNodes
    {
        const double Tolerance = 1e-6;

        public RPoint3d CoordOf(int index) => StdItemAt(index)?.Args?[0] is RPoint3d p ? p : default(RPoint3d);

        static double Dist(RPoint3d a, RPoint3d b)
        {
            double dx = Convert.ToDouble(a.x) - Convert.ToDouble(b.x), dy = Convert.ToDouble(a.y) - Convert.ToDouble(b.y), dz = Convert.ToDouble(a.z) - Convert.ToDouble(b.z);
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>The record of a point, whatever number type its fields have.</summary>
        static RPoint3d Point(double x, double y, double z)
        {
            object p = new RPoint3d();
            foreach (var (name, value) in new[] { ("x", x), ("y", y), ("z", z) })
            {
                var f = typeof(RPoint3d).GetField(name);
                f.SetValue(p, Convert.ChangeType(value, f.FieldType));
            }
            return (RPoint3d)p;
        }

        int Find(RPoint3d p, double eps, int start)
        {
            for (int i = Math.Max(start, 1); i <= StdItems.Count; i++)
                if (Dist(CoordOf(i), p) <= eps) return i;
            return 0;
        }

        int AddPoint(RPoint3d p)
        {
            int existing = Find(p, Tolerance, 1);
            return existing > 0 ? existing : StdAdd("Add", p);
        }

        public override int Add(double x, double y, double z) => AddPoint(Point(x, y, z));

        public override int AddWithDOF(double x, double y, double z, int dof)
        {
            int index = AddPoint(Point(x, y, z));
            StdStore("DOF", new object[] { index }, new object[] { dof });
            return index;
        }

        public override int BulkAdd(Array Coords, ref Array ItemData)
        {
            var ids = new List<int>();
            if (Coords != null) foreach (object c in Coords) ids.Add(AddPoint((RPoint3d)c));
            ItemData = ids.ToArray();
            return ids.Count;
        }

        public override int IndexOf(double x, double y, double z, double Eps, int StartIndex)
            => Find(Point(x, y, z), Math.Max(Eps, Tolerance), StartIndex);

        public override int GetNodeCoord(int Index, ref RPoint3d Value)
        {
            if (StdItemAt(Index) == null) return -1;
            Value = CoordOf(Index);
            return Index;
        }

        public override int SetNodeCoord(int Index, ref RPoint3d Value)
        {
            StandinItem item = StdItemAt(Index);
            if (item == null) return -1;
            item.Args = new object[] { Value };
            return Index;
        }

        public override int BulkGetCoord(Array Indexes, ref Array Coords)
        {
            var list = new List<RPoint3d>();
            if (Indexes != null) foreach (object i in Indexes) list.Add(CoordOf(Convert.ToInt32(i)));
            Coords = list.ToArray();
            return list.Count;
        }

        public override int BulkSetNodeCoord(Array Indexes, Array Coords)
        {
            int k = 0;
            if (Indexes != null)
                foreach (object i in Indexes)
                {
                    RPoint3d p = (RPoint3d)Coords.GetValue(Coords.GetLowerBound(0) + k++);
                    SetNodeCoord(Convert.ToInt32(i), ref p);
                }
            return k;
        }

        public override int BulkDelete(Array Indexes)
        {
            if (Indexes == null) return 0;
            int n = 0;
            foreach (int i in Indexes.Cast<object>().Select(Convert.ToInt32).Distinct().OrderByDescending(x => x))
                if (StdDelete(i) > 0) n++;
            return n;
        }

        public override int BulkSelect(Array Indexes, ELongBoolean Value)
        {
            if (Indexes != null) foreach (object i in Indexes) set_Selected(Convert.ToInt32(i), Value);
            return Indexes == null ? 0 : Indexes.Length;
        }

        public override int SelectAll(ELongBoolean Select)
        {
            for (int i = 1; i <= StdItems.Count; i++) set_Selected(i, Select);
            return 1;
        }

        /// <summary>
        /// Deletes the selected nodes, the nodal masses on them, and the lines on them (with what
        /// stands on those); the lines left keep their nodes, which are numbered anew.
        /// </summary>
        public override int DeleteSelected()
        {
            List<int> gone = StdDeleteSelected();
            (StdModel?.Loads as StandinObject)?.StdItems.RemoveAll(l => l.Kind == "AddNodalMass" && l.Args?[0] is RNodalMass m && gone.Contains(m.Node));
            if (StdModel?.Lines is StandinLines lines)
            {
                for (int i = 1; i <= lines.StdItems.Count; i++)
                    if (gone.Contains(lines.DataOf(i).NodeId1) || gone.Contains(lines.DataOf(i).NodeId2)) lines.set_Selected(i, StdTrue);
                lines.DeleteSelected();
                foreach (StandinItem line in lines.StdItems)
                    if (line.Args?[0] is RLineData d)
                    {
                        d.NodeId1 -= gone.Count(g => g < d.NodeId1);
                        d.NodeId2 -= gone.Count(g => g < d.NodeId2);
                        line.Args[0] = d;
                    }
            }
            return Math.Max(gone.Count, 1);
        }

        /// <summary>
        /// With Delete, merges each node into the first node within Eps of it: its lines move onto
        /// that node, then it goes as DeleteSelected takes it, and the nodes after it are numbered anew.
        /// </summary>
        public override int Check(double Eps, ELongBoolean Delete, ELongBoolean Repaint)
        {
            if (Delete == StdFalse) return 1;
            SelectAll(StdFalse);
            var lines = StdModel?.Lines as StandinLines;
            for (int i = 1; i <= StdItems.Count; i++)
            {
                int kept = Find(CoordOf(i), Math.Max(Eps, Tolerance), 1);
                if (kept == i) continue;
                set_Selected(i, StdTrue);
                foreach (StandinItem line in lines?.StdItems ?? new List<StandinItem>())
                    if (line.Args?[0] is RLineData d)
                    {
                        if (d.NodeId1 == i) d.NodeId1 = kept;
                        if (d.NodeId2 == i) d.NodeId2 = kept;
                        line.Args[0] = d;
                    }
            }
            return DeleteSelected();
        }

        public override int GetConnectedLines(int Index, ref Array LineIdxList)
        {
            var lines = StdModel?.Lines as StandinLines;
            var result = new List<int>();
            if (lines != null)
                for (int i = 1; i <= lines.StdItems.Count; i++)
                {
                    RLineData d = lines.DataOf(i);
                    if (d.NodeId1 == Index || d.NodeId2 == Index) result.Add(i);
                }
            LineIdxList = result.ToArray();
            return result.Count;
        }
    }
}
