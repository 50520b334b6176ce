// Stand-in for the AxisVM application (a COM server that cannot run here): the load cases of a model and the loads in them.
using System;
using System.Linq;
using System.Reflection;

namespace AxisVM.Standin
{
    /// <summary>Each load case is a named item whose Args are (Name, LoadCaseType[, GroupId]).</summary>
    public partial class StandinLoadCases
    {
        StandinObject Loads => StdModel?.StdValues.TryGetValue("Loads", out object l) == true ? l as StandinObject : null;

        /// <summary>The load case a load record names in its LoadCaseId field (0 if none).</summary>
        internal static int LoadCaseOf(StandinItem load)
        {
            if (load.Args == null) return 0;
            foreach (object a in load.Args)
            {
                if (a == null || !a.GetType().IsValueType || a.GetType().IsPrimitive) continue;
                FieldInfo f = a.GetType().GetField("LoadCaseId");
                if (f != null && f.FieldType == typeof(int)) return (int)f.GetValue(a);
            }
            // Self-weight loads are added as (item id, load case id).
            if (load.Kind != null && load.Kind.EndsWith("SelfWeight") && load.Args.Length == 2 && load.Args[1] is int lc) return lc;
            return 0;
        }

        public override int Delete_V153(int Index, ELongBoolean DeleteLoads, ELongBoolean DeleteCombinations)
        {
            if (StdItemAt(Index) == null) return -1;
            if (DeleteLoads != StdFalse) DeleteAllLoadsFromLoadCase(Index);
            (StdModel?.MovingLoads as StandinObject)?.StdItems.RemoveAll(m => m.Args?[0] is StandinObject load && load.StdGet<int>("LoadCaseId") == Index);
            return StdDelete(Index);
        }

        public override int DeleteAllLoadsFromLoadCase(int Index)
        {
            StandinObject loads = Loads;
            return Math.Max(loads == null ? 0 : loads.StdItems.RemoveAll(x => LoadCaseOf(x) == Index), 1);
        }

        public override int get_LoadCount(int Index)
        {
            StandinObject loads = Loads;
            return loads == null ? 0 : loads.StdItems.Count(x => LoadCaseOf(x) == Index);
        }
    }
}
