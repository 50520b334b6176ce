// Stand-in for the AxisVM application (a COM server that cannot run here): the domains of a model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AxisVM.Standin
{
    /// <summary>Each domain is an item whose Args are (the array of its contour line ids, its RSurfaceAttr).</summary>
    public partial class StandinDomains
    {
        public static int[] LinesOf(StandinItem domain) => domain?.Args?[0] is Array a ? a.Cast<object>().Select(Convert.ToInt32).ToArray() : new int[0];

        /// <summary>Adds one domain per line count, on that many of the line ids given, one domain after another.</summary>
        public override int BulkAdd(Array LineCounts, Array LineIds, Array SurfaceAttrs, ref Array DomainIds)
        {
            int[] lines = LineIds.Cast<object>().Select(Convert.ToInt32).ToArray();
            var ids = new List<int>();
            int used = 0;
            foreach (object count in LineCounts)
            {
                int n = Convert.ToInt32(count);
                ids.Add(StdAdd("BulkAdd", lines.Skip(used).Take(n).ToArray(), SurfaceAttrs.GetValue(SurfaceAttrs.GetLowerBound(0) + ids.Count)));
                used += n;
            }
            DomainIds = ids.ToArray();
            return ids.Count;
        }

        public override int DeleteSelected() => Math.Max(StdDeleteSelected().Count, 1);
    }

    /// <summary>A domain of the collection, read from the collection's item with its uid.</summary>
    public partial class StandinDomain
    {
        StandinDomains Domains => StdOwner as StandinDomains;
        int Index => Domains?.StdIndexOfUid(StdGet<int>("UID")) ?? 0;

        public override Array ContourLines { get => StandinDomains.LinesOf(Domains?.StdItemAt(Index)); }

        /// <summary>The unit normal of the contour (Newell's method over its nodes, in the order its lines join).</summary>
        public override int GetNormalVector(ref RPoint3d NormalVector)
        {
            var lines = StdModel?.Lines as StandinLines;
            var nodes = StdModel?.Nodes as StandinNodes;
            if (lines == null || nodes == null) return -1;
            List<RLineData> todo = ContourLines.Cast<int>().Select(lines.DataOf).ToList();
            var loop = new List<RPoint3d>();
            for (int at = todo.Count > 0 ? todo[0].NodeId1 : 0, k; (k = todo.FindIndex(d => d.NodeId1 == at || d.NodeId2 == at)) >= 0; todo.RemoveAt(k))
            {
                loop.Add(nodes.CoordOf(at));
                at = todo[k].NodeId1 == at ? todo[k].NodeId2 : todo[k].NodeId1;
            }
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < loop.Count; i++)
            {
                RPoint3d a = loop[i], b = loop[(i + 1) % loop.Count];
                x += (a.y - b.y) * (a.z + b.z);
                y += (a.z - b.z) * (a.x + b.x);
                z += (a.x - b.x) * (a.y + b.y);
            }
            double length = Math.Sqrt(x * x + y * y + z * z);
            if (length == 0) return -1;
            NormalVector = new RPoint3d { x = x / length, y = y / length, z = z / length };
            return 1;
        }
    }
}
