// Stand-in for the AxisVM application (a COM server that cannot run here): the steel and timber design members of a model.
using System;

namespace AxisVM.Standin
{
    /// <summary>
    /// Each steel design member is an item whose Args are (its RSteelDesignParameters_V172, the
    /// array of its line ids): BulkAdd_V172 is given the parameters of each member in its first
    /// array and the line ids of each member in its second.
    /// </summary>
    public partial class StandinSteelDesignMembers
    {
        public override int BulkAdd_V172(ref Array LineIds, ref Array DesignMemberIds)
        {
            DesignMemberIds = StdBulkAdd("BulkAdd_V172", LineIds, DesignMemberIds);
            return DesignMemberIds.Length;
        }

        public override int GetLineIds(int Index, ref Array LineIds)
        {
            if (!(StdItemAt(Index)?.Args?[1] is Array lines)) return -1;
            LineIds = lines;
            return 1;
        }

        public override int DeleteSelected() => Math.Max(StdDeleteSelected().Count, 1);
    }

    /// <summary>Each timber design member is an item whose Args[0] is the array of its line ids.</summary>
    public partial class StandinTimberDesignMembers
    {
        public override int GetLineIds(int Index, ref Array LineIds)
        {
            if (!(StdItemAt(Index)?.Args?[0] is Array lines)) return -1;
            LineIds = lines;
            return 1;
        }

        public override int DeleteSelected() => Math.Max(StdDeleteSelected().Count, 1);
    }
}
