// Stand-in for the AxisVM application (a COM server that cannot run here): the storeys of a model.
using System;

namespace AxisVM.Standin
{
    /// <summary>Each storey is a named item whose Args are (Z, Name); storeys are kept in order of their Z.</summary>
    public partial class StandinStoreys
    {
        double ZOf(int index) => StdItemAt(index)?.Args?[0] is double z ? z : 0.0;

        public override int Add(double Z, string Name)
        {
            int existing = IndexOfZ(Z);
            if (existing > 0) return existing;
            int at = StdItems.FindIndex(x => x.Args?[0] is double z && z > Z);
            var item = new StandinItem { Uid = StdNextUid++, Kind = "Add", Args = new object[] { Z, Name }, Name = Name ?? "" };
            if (at < 0) { StdItems.Add(item); return StdItems.Count; }
            StdItems.Insert(at, item);
            return at + 1;
        }

        public override int IndexOfZ(double Z)
        {
            for (int i = 1; i <= StdItems.Count; i++)
                if (Math.Abs(ZOf(i) - Z) < 1e-9) return i;
            return 0;
        }

        /// <summary>The storey's name, uid, height (up to the next storey, 0 for the top one) and level; returns the index.</summary>
        public override int GetItem(int Index, ref string Name, ref int Id, ref double Height, ref double Z)
        {
            StandinItem item = StdItemAt(Index);
            if (item == null) return -1;
            Name = item.Name;
            Id = item.Uid;
            Z = ZOf(Index);
            Height = Index < StdItems.Count ? ZOf(Index + 1) - Z : 0.0;
            return Index;
        }
    }
}
