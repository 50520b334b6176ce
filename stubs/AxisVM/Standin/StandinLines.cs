// Stand-in for the AxisVM application (a COM server that cannot run here): the lines of a model and the members made of them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AxisVM.Standin
{
    /// <summary>Each line is an item whose Args[0] is its RLineData (end nodes and geometry).</summary>
    public partial class StandinLines
    {
        public RLineData DataOf(int index) => StdItemAt(index)?.Args?[0] is RLineData d ? d : default(RLineData);

        public override int Add(int StartNode, int EndNode, ELineGeomType GeomType, ref RLineGeomData GeomData)
            => StdAdd("Add", new RLineData { NodeId1 = StartNode, NodeId2 = EndNode, GeomType = GeomType }, GeomData);

        public override int BulkAdd(Array LineData, ref Array LineIds)
        {
            LineIds = StdBulkAdd("BulkAdd", LineData);
            return LineIds.Length;
        }

        public override int IndexOf(int StartNode, int EndNode) => IndexOf2(StartNode, EndNode, 1);

        public override int IndexOf2(int StartNode, int EndNode, int FirstLine)
        {
            for (int i = Math.Max(FirstLine, 1); i <= StdItems.Count; i++)
            {
                RLineData d = DataOf(i);
                if ((d.NodeId1 == StartNode && d.NodeId2 == EndNode) || (d.NodeId1 == EndNode && d.NodeId2 == StartNode)) return i;
            }
            return 0;
        }

        public override int GetFiniteElementCount(ELineType LineType) => Enumerable.Range(1, StdItems.Count).Count(i => this[i].LineType == LineType);

        public override int BulkGetLineData(Array LineIds, out Array LineData)
        {
            var list = new List<RLineData>();
            if (LineIds != null) foreach (object i in LineIds) list.Add(DataOf(Convert.ToInt32(i)));
            LineData = list.ToArray();
            return list.Count;
        }

        public override int BulkSetLineData(Array LineIds, Array LineData)
        {
            int k = 0;
            if (LineIds != null)
                foreach (object i in LineIds)
                {
                    StandinItem item = StdItemAt(Convert.ToInt32(i));
                    object d = LineData.GetValue(LineData.GetLowerBound(0) + k++);
                    if (item != null) item.Args = new object[] { d };
                }
            return k;
        }

        /// <summary>
        /// Deletes the selected lines, the members made of them alone, and the surfaces and domains
        /// on them; the members, surfaces and domains left keep their lines, which are numbered anew.
        /// </summary>
        public override int DeleteSelected()
        {
            List<int> gone = StdDeleteSelected();
            int Renumbered(int line) => line - gone.Count(g => g < line);
            var members = StdModel?.Members as StandinMembers;
            members?.StdItems.RemoveAll(m => m.Args?[0] is int[] lines && lines.All(gone.Contains));
            foreach (StandinItem m in members?.StdItems ?? new List<StandinItem>())
                if (m.Args?[0] is int[] lines) m.Args[0] = lines.Where(l => !gone.Contains(l)).Select(Renumbered).ToArray();
            var surfaces = StdModel?.Surfaces as StandinObject;
            surfaces?.StdItems.RemoveAll(s => s.Args?[0] is RSurface r && new[] { r.LineIndex1, r.LineIndex2, r.LineIndex3, r.LineIndex4 }.Take(r.N).Any(gone.Contains));
            foreach (StandinItem s in surfaces?.StdItems ?? new List<StandinItem>())
                if (s.Args?[0] is RSurface r)
                {
                    r.LineIndex1 = Renumbered(r.LineIndex1); r.LineIndex2 = Renumbered(r.LineIndex2); r.LineIndex3 = Renumbered(r.LineIndex3); r.LineIndex4 = Renumbered(r.LineIndex4);
                    s.Args[0] = r;
                }
            var domains = StdModel?.Domains as StandinObject;
            domains?.StdItems.RemoveAll(d => StandinDomains.LinesOf(d).Any(gone.Contains));
            domains?.StdItems.ForEach(d => d.Args[0] = StandinDomains.LinesOf(d).Select(Renumbered).ToArray());
            return Math.Max(gone.Count, 1);
        }

        /// <summary>For each line, the member that holds it (0 if none).</summary>
        public override int BulkGetMemberIds(Array LineIds, out Array MemberIds)
        {
            var members = StdModel?.Members as StandinMembers;
            var list = new List<int>();
            if (LineIds != null) foreach (object i in LineIds) list.Add(members?.MemberOfLine(Convert.ToInt32(i)) ?? 0);
            MemberIds = list.ToArray();
            return list.Count;
        }
    }

    /// <summary>A line of the collection, read from the collection's item with its uid.</summary>
    public partial class StandinLine
    {
        StandinLines Lines => StdOwner as StandinLines;
        int Index => Lines?.StdIndexOfUid(StdGet<int>("UID")) ?? 0;
        RLineData Data => Lines?.DataOf(Index) ?? default(RLineData);

        public override int StartNode { get => Data.NodeId1; }
        public override int EndNode { get => Data.NodeId2; }
        public override string Name { get => Lines?.StdItemName(Index) ?? ""; }

        /// <summary>The type set on the line (BulkSetAttr_V161), else on the member that holds it (BulkSetMembers_V161).</summary>
        public override ELineType LineType
        {
            get
            {
                var members = Lines?.StdModel?.Members as StandinMembers;
                object[] attr = Lines?.StdFetch("Attr_V161", new object[] { Index })
                    ?? members?.StdFetch("Members_V161", new object[] { members.MemberOfLine(Index) });
                return StdPick(attr, 0, default(RLineAttr_V161)).LineType;
            }
        }
    }

    /// <summary>A member of the collection: the lines it is made of.</summary>
    public partial class StandinMember
    {
        StandinMembers Members => StdOwner as StandinMembers;
        int Index => Members?.StdIndexOfUid(StdGet<int>("UID")) ?? 0;

        public override int GetLines(ref Array LineIds)
        {
            int[] lines = Members?.LinesOf(Index) ?? new int[0];
            LineIds = lines;
            return lines.Length;
        }

        public override int GetLinesLocX(ref Array LineIds) => GetLines(ref LineIds);
    }

    /// <summary>Each member is an item whose Args[0] is the int[] of its line ids.</summary>
    public partial class StandinMembers
    {
        public int[] LinesOf(int index) => StdItemAt(index)?.Args?[0] as int[] ?? new int[0];

        public int MemberOfLine(int line)
        {
            for (int i = 1; i <= StdItems.Count; i++)
                if (LinesOf(i).Contains(line)) return i;
            return 0;
        }

        /// <summary>Makes one member of the lines given (lines already in a member are left out); returns how many members were made.</summary>
        public override int Add(Array LineIds)
        {
            int[] lines = LineIds == null ? new int[0] : LineIds.Cast<object>().Select(Convert.ToInt32).Where(l => MemberOfLine(l) == 0).Distinct().ToArray();
            if (lines.Length == 0) return 0;
            StdAdd("Add", lines);
            return 1;
        }

        /// <summary>For each member, how many lines it has, and all their line ids one after another.</summary>
        public override int BulkGetLines(Array MemberIds, ref Array LineCounts, ref Array LineIds)
        {
            var counts = new List<int>();
            var lines = new List<int>();
            if (MemberIds != null)
                foreach (object m in MemberIds)
                {
                    int[] l = LinesOf(Convert.ToInt32(m));
                    counts.Add(l.Length);
                    lines.AddRange(l);
                }
            LineCounts = counts.ToArray();
            LineIds = lines.ToArray();
            return counts.Count;
        }

        /// <summary>The member that holds all the lines given, or 0.</summary>
        public override int IndexOf(Array LineIds)
        {
            int[] lines = LineIds == null ? new int[0] : LineIds.Cast<object>().Select(Convert.ToInt32).ToArray();
            if (lines.Length == 0) return 0;
            for (int i = 1; i <= StdItems.Count; i++)
                if (lines.All(l => LinesOf(i).Contains(l))) return i;
            return 0;
        }
    }
}
