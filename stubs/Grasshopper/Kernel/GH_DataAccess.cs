// Stand-in for Grasshopper: the data access that SolveInstance reads its inputs from and writes its outputs to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
    public interface IGH_DataAccess
    {
        int Iteration { get; }

        bool GetData<T>(int index, ref T destination);
        bool GetData<T>(string name, ref T destination);
        bool GetDataList<T>(int index, List<T> list);
        bool GetDataList<T>(string name, List<T> list);
        bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo;

        bool SetData(int paramIndex, object data);
        bool SetData(string paramName, object data);
        bool SetDataList(int paramIndex, IEnumerable data);
        bool SetDataTree(int paramIndex, IGH_Structure tree);

        void AbortComponentSolution();
        void DisableGapLogic();
        void DisableGapLogic(int paramIndex);
    }

    /// <summary>
    /// Runs the iterations of one solution of a component.
    /// Branches: inputs with item or list access are matched branch by branch; there are as many
    /// branch rounds as the input with the most branches has, and an input with fewer branches
    /// repeats its last one. Items: in each branch round, item inputs are matched item by item; the
    /// rounds take as many iterations as the longest item input has items, shorter ones repeat
    /// their last item, and a round with no item inputs (or only empty ones) has one iteration.
    /// List inputs give their whole branch, tree inputs their whole tree, every iteration.
    /// Outputs: items set go into the branch of the current round (the path of the input with the
    /// most branches, {0} without inputs); a list set in a round of several iterations goes into a
    /// branch of its own, one index longer; a tree keeps its own paths. After every iteration, each
    /// output that was set nothing gets a null there (the gap logic), unless that is disabled.
    /// </summary>
    internal sealed class GH_ComponentDataAccess : IGH_DataAccess
    {
        private readonly GH_Component m_component;
        private readonly List<IGH_Param> m_inputs;
        private readonly List<IGH_Param> m_outputs;
        private readonly bool[] m_gapLogicDisabled;
        private readonly bool[] m_setThisIteration;
        private int m_branch;
        private int m_item;
        private int m_itemsInBranch;
        private GH_Path m_outPath;
        private bool m_aborted;

        internal GH_ComponentDataAccess(GH_Component component)
        {
            m_component = component;
            m_inputs = component.Params.Input;
            m_outputs = component.Params.Output;
            m_gapLogicDisabled = new bool[m_outputs.Count];
            m_setThisIteration = new bool[m_outputs.Count];
        }

        public int Iteration { get; private set; }

        internal void Run(Action<IGH_DataAccess> solveInstance)
        {
            var matched = m_inputs.Where(p => p.Access != GH_ParamAccess.tree).ToList();
            IGH_Param master = null;
            foreach (var p in matched)
                if (master == null || p.VolatileData.PathCount > master.VolatileData.PathCount) master = p;
            int branchCount = Math.Max(1, master?.VolatileData.PathCount ?? 1);

            for (m_branch = 0; m_branch < branchCount && !m_aborted; m_branch++)
            {
                m_outPath = master != null && master.VolatileData.PathCount > 0
                    ? new GH_Path(master.VolatileData.Paths[Math.Min(m_branch, master.VolatileData.PathCount - 1)])
                    : new GH_Path(0);

                m_itemsInBranch = 1;
                foreach (var p in m_inputs.Where(p => p.Access == GH_ParamAccess.item))
                    m_itemsInBranch = Math.Max(m_itemsInBranch, Branch(p).Count);

                foreach (var output in m_outputs.Where(o => o.Access != GH_ParamAccess.tree)) (output as IGH_ParamWiring)?.EnsureVolatilePath(m_outPath);

                for (m_item = 0; m_item < m_itemsInBranch && !m_aborted; m_item++)
                {
                    Array.Clear(m_setThisIteration, 0, m_setThisIteration.Length);
                    solveInstance(this);
                    for (int o = 0; o < m_outputs.Count; o++)
                        if (!m_setThisIteration[o] && !m_gapLogicDisabled[o] && !m_aborted && m_outputs[o].Access == GH_ParamAccess.item)
                            (m_outputs[o] as IGH_ParamWiring)?.AppendConverted(null, m_outPath);
                    Iteration++;
                }
            }
        }

        /// <summary>The branch of this input for the current round; empty when the input has none.</summary>
        private IList Branch(IGH_Param p)
        {
            var tree = p.VolatileData;
            if (tree.PathCount == 0) return new object[0];
            return tree.get_Branch(Math.Min(m_branch, tree.PathCount - 1));
        }

        private int IndexOfInput(string name) => m_inputs.FindIndex(p => p.Name == name || p.NickName == name);
        private int IndexOfOutput(string name) => m_outputs.FindIndex(p => p.Name == name || p.NickName == name);

        #region get
        public bool GetData<T>(int index, ref T destination)
        {
            if (index < 0 || index >= m_inputs.Count) throw new IndexOutOfRangeException($"Input index {index} is out of range.");
            var p = m_inputs[index];
            var branch = Branch(p);
            if (branch.Count == 0) return false;
            int i = p.Access == GH_ParamAccess.item ? Math.Min(m_item, branch.Count - 1) : 0;
            var item = branch[i] as IGH_Goo;
            if (item == null) return false;
            if (GH_DataCaster.TryCast(item, out T value))
            {
                destination = value;
                return true;
            }
            m_component.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Invalid cast: {item.TypeName} » {typeof(T).Name}");
            return false;
        }

        public bool GetData<T>(string name, ref T destination) => GetData(IndexOfInput(name), ref destination);

        public bool GetDataList<T>(int index, List<T> list)
        {
            if (index < 0 || index >= m_inputs.Count) throw new IndexOutOfRangeException($"Input index {index} is out of range.");
            if (list == null) throw new ArgumentNullException(nameof(list));
            var p = m_inputs[index];
            var branch = Branch(p);
            if (branch.Count == 0) return false;
            list.Clear();
            foreach (var entry in branch)
            {
                var item = entry as IGH_Goo;
                // A null item stays in the list as null, as Grasshopper gives it.
                if (item == null) { list.Add(default(T)); continue; }
                if (GH_DataCaster.TryCast(item, out T value)) list.Add(value);
                else m_component.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Invalid cast: {item.TypeName} » {typeof(T).Name}");
            }
            return true;
        }

        public bool GetDataList<T>(string name, List<T> list) => GetDataList(IndexOfInput(name), list);

        public bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo
        {
            if (index < 0 || index >= m_inputs.Count) throw new IndexOutOfRangeException($"Input index {index} is out of range.");
            var data = m_inputs[index].VolatileData;
            if (data is GH_Structure<T> same)
            {
                tree = same;
                return true;
            }
            tree = new GH_Structure<T>();
            foreach (var path in data.Paths)
            {
                var target = tree.EnsurePath(path);
                foreach (var entry in data.get_Branch(path))
                {
                    if (entry is IGH_Goo item && GH_DataCaster.TryCast(item, out T value)) target.Add(value);
                    else target.Add(default(T));
                }
            }
            return true;
        }
        #endregion

        #region set
        public bool SetData(int paramIndex, object data)
        {
            if (paramIndex < 0 || paramIndex >= m_outputs.Count) return false;
            m_setThisIteration[paramIndex] = true;
            // The item of this iteration; a data access used again after its solve sets its last one.
            (m_outputs[paramIndex] as IGH_ParamWiring)?.SetConverted(data, m_outPath, Math.Min(m_item, m_itemsInBranch - 1));
            return true;
        }

        public bool SetData(string paramName, object data) => SetData(IndexOfOutput(paramName), data);

        public bool SetDataList(int paramIndex, IEnumerable data)
        {
            if (paramIndex < 0 || paramIndex >= m_outputs.Count) return false;
            m_setThisIteration[paramIndex] = true;
            var path = m_itemsInBranch > 1 ? m_outPath.AppendElement(m_item) : m_outPath;
            var wiring = m_outputs[paramIndex] as IGH_ParamWiring;
            wiring?.EnsureVolatilePath(path);
            if (data != null)
                foreach (var item in data) wiring?.AppendConverted(item, path);
            return true;
        }

        public bool SetDataTree(int paramIndex, IGH_Structure tree)
        {
            if (paramIndex < 0 || paramIndex >= m_outputs.Count) return false;
            m_setThisIteration[paramIndex] = true;
            var wiring = m_outputs[paramIndex] as IGH_ParamWiring;
            if (tree == null) return true;
            foreach (var path in tree.Paths)
            {
                wiring?.EnsureVolatilePath(path);
                foreach (var item in tree.get_Branch(path)) wiring?.AppendConverted(item, path);
            }
            return true;
        }
        #endregion

        public void AbortComponentSolution() => m_aborted = true;

        public void DisableGapLogic()
        {
            for (int i = 0; i < m_gapLogicDisabled.Length; i++) m_gapLogicDisabled[i] = true;
        }

        public void DisableGapLogic(int paramIndex)
        {
            if (paramIndex >= 0 && paramIndex < m_gapLogicDisabled.Length) m_gapLogicDisabled[paramIndex] = true;
        }
    }

    /// <summary>Casts an item of an input to what SolveInstance asks for.</summary>
    internal static class GH_DataCaster
    {
        /// <summary>
        /// The item itself when it is a T; else what the item casts itself to (CastTo); else a new
        /// goo T that casts from the item (CastFrom); else the value inside the item when that is a T;
        /// else a plain conversion of that value (numbers, integers, text, booleans, enums).
        /// </summary>
        internal static bool TryCast<T>(IGH_Goo item, out T value)
        {
            value = default(T);
            if (item is T t) { value = t; return true; }
            if (item.CastTo(out T target)) { value = target; return true; }
            if (typeof(IGH_Goo).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract && !typeof(T).IsInterface && typeof(T).GetConstructor(Type.EmptyTypes) != null)
            {
                var fresh = (IGH_Goo)Activator.CreateInstance(typeof(T), true);
                if (fresh.CastFrom(item)) { value = (T)fresh; return true; }
                object inner = item.ScriptVariable();
                if (inner != null && !ReferenceEquals(inner, item) && fresh.CastFrom(inner)) { value = (T)fresh; return true; }
                return false;
            }
            object plain = item.ScriptVariable();
            if (plain is T p) { value = p; return true; }
            return GH_Convert.CastValueTo(plain, ref value);
        }
    }
}
