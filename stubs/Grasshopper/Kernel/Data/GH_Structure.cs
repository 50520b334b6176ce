// Stand-in for Grasshopper: data trees (paths with a list of items each) and their untyped view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Data
{
    /// <summary>The untyped view of a data tree that parameters expose as VolatileData.</summary>
    public interface IGH_Structure
    {
        int PathCount { get; }
        int DataCount { get; }
        bool IsEmpty { get; }
        IList<GH_Path> Paths { get; }
        IList get_Branch(GH_Path path);
        IList get_Branch(int index);
        bool PathExists(GH_Path path);
        IGH_StructureEnumerator AllData(bool skipNulls);
        void Clear();
    }

    /// <summary>Enumerates the items of a tree, branch after branch.</summary>
    public interface IGH_StructureEnumerator : IEnumerable<IGH_Goo> { }

    internal sealed class GH_StructureEnumerator : IGH_StructureEnumerator
    {
        private readonly IEnumerable<IGH_Goo> m_items;
        public GH_StructureEnumerator(IEnumerable<IGH_Goo> items) { m_items = items; }
        public IEnumerator<IGH_Goo> GetEnumerator() => m_items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A data tree: branches in path order, each a list of items (nulls allowed). Items added
    /// under a path that is not there yet open a new branch.
    /// </summary>
    public class GH_Structure<T> : IGH_Structure, IEnumerable<T> where T : IGH_Goo
    {
        private readonly SortedList<GH_Path, List<T>> m_data = new SortedList<GH_Path, List<T>>();

        public GH_Structure() { }

        /// <summary>A copy of another tree; with shallowCopy false the items are duplicated too.</summary>
        public GH_Structure(GH_Structure<T> other, bool shallowCopy)
        {
            if (other == null) return;
            foreach (var pair in other.m_data)
            {
                var list = shallowCopy ? new List<T>(pair.Value) : pair.Value.Select(x => x == null ? x : (T)x.Duplicate()).ToList();
                m_data.Add(new GH_Path(pair.Key), list);
            }
        }

        public int PathCount => m_data.Count;
        public int DataCount => m_data.Values.Sum(l => l.Count);
        public bool IsEmpty => DataCount == 0;
        public IList<GH_Path> Paths => m_data.Keys.ToList();
        public IList<List<T>> Branches => m_data.Values.ToList();

        public bool PathExists(GH_Path path) => path != null && m_data.ContainsKey(path);

        /// <summary>The branch at this path, made if missing.</summary>
        public List<T> EnsurePath(GH_Path path)
        {
            if (!m_data.TryGetValue(path, out var list))
            {
                list = new List<T>();
                m_data.Add(new GH_Path(path), list);
            }
            return list;
        }

        public List<T> EnsurePath(params int[] path) => EnsurePath(new GH_Path(path));

        public void Append(T data) => Append(data, new GH_Path(0));
        public void Append(T data, GH_Path path) => EnsurePath(path).Add(data);

        public void AppendRange(IEnumerable<T> data) => AppendRange(data, new GH_Path(0));
        public void AppendRange(IEnumerable<T> data, GH_Path path)
        {
            var list = EnsurePath(path);
            if (data != null) list.AddRange(data);
        }

        /// <summary>Puts an item at an index of a branch, padding the branch with nulls.</summary>
        public void Insert(T data, GH_Path path, int index)
        {
            var list = EnsurePath(path);
            while (list.Count <= index) list.Add(default(T));
            list[index] = data;
        }

        /// <summary>The branch at this path, or null when there is none.</summary>
        public List<T> this[GH_Path path] => get_Branch(path);

        /// <summary>The branch at this path, or null when there is none.</summary>
        public List<T> get_Branch(GH_Path path) => path != null && m_data.TryGetValue(path, out var list) ? list : null;
        public List<T> get_Branch(int index) => m_data.Values[index];
        IList IGH_Structure.get_Branch(GH_Path path) => get_Branch(path);
        IList IGH_Structure.get_Branch(int index) => get_Branch(index);

        /// <summary>The list of the branch at this position.</summary>
        public List<T> get_DataList(int index) => m_data.Values[index];
        public List<T> get_DataList(GH_Path path) => get_Branch(path);

        public GH_Path get_Path(int index) => m_data.Keys[index];

        private List<T> FlattenData() => m_data.Values.SelectMany(l => l).ToList();

        public IGH_StructureEnumerator AllData(bool skipNulls)
        {
            var items = new List<IGH_Goo>();
            foreach (var list in m_data.Values)
                foreach (var item in list)
                    if (!skipNulls || item != null) items.Add(item);
            return new GH_StructureEnumerator(items);
        }

        /// <summary>Moves all items into one branch (path {0} unless given).</summary>
        public void Flatten(GH_Path path = null)
        {
            var all = FlattenData().ToList();
            m_data.Clear();
            if (all.Count > 0 || path != null) m_data.Add(path ?? new GH_Path(0), all);
        }

        /// <summary>Puts every item into a branch of its own, one index longer than its old path.</summary>
        public void Graft(bool ignoreEmptyBranches = true)
        {
            var old = m_data.ToList();
            m_data.Clear();
            foreach (var pair in old)
            {
                if (pair.Value.Count == 0)
                {
                    if (!ignoreEmptyBranches) m_data.Add(pair.Key, new List<T>());
                    continue;
                }
                for (int i = 0; i < pair.Value.Count; i++)
                    m_data.Add(pair.Key.AppendElement(i), new List<T> { pair.Value[i] });
            }
        }

        public GH_Structure<T> Duplicate() => new GH_Structure<T>(this, false);

        public void Clear() => m_data.Clear();

        public IEnumerator<T> GetEnumerator() => FlattenData().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => $"Tree ({PathCount} branches, {DataCount} items)";
    }
}
