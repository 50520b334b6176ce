// Stand-in for Grasshopper: a data tree path such as {0;2;1}.
using System;
using System.Linq;

namespace Grasshopper.Kernel.Data
{
    /// <summary>
    /// An immutable-looking list of indices. Two paths are equal when their indices are; paths
    /// sort element by element, and a shorter path sorts before a longer one with the same start.
    /// </summary>
    public sealed class GH_Path : IComparable<GH_Path>
    {
        private int[] m_indices;

        public GH_Path() { m_indices = new[] { 0 }; }
        public GH_Path(int index) { m_indices = new[] { index }; }
        public GH_Path(params int[] args) { m_indices = args == null ? new int[0] : (int[])args.Clone(); }
        public GH_Path(GH_Path other) { m_indices = (int[])other.m_indices.Clone(); }

        public int[] Indices
        {
            get { return m_indices; }
            set { m_indices = value == null ? new int[0] : (int[])value.Clone(); }
        }

        public int Length => m_indices.Length;

        public int this[int index] => m_indices[index];

        /// <summary>A new path with one more index at the end.</summary>
        public GH_Path AppendElement(int element) => new GH_Path(m_indices.Concat(new[] { element }).ToArray());

        /// <summary>A new path with one more index at the start.</summary>
        public GH_Path PrependElement(int element) => new GH_Path(new[] { element }.Concat(m_indices).ToArray());

        /// <summary>A new path without the last index (an empty path stays empty).</summary>
        public GH_Path CullElement() => new GH_Path(m_indices.Take(Math.Max(0, m_indices.Length - 1)).ToArray());

        /// <summary>A new path without the first index (an empty path stays empty).</summary>
        public GH_Path CullFirstElement() => new GH_Path(m_indices.Skip(1).ToArray());

        public GH_Path Copy() => new GH_Path(this);

        /// <summary>A new path whose index at the given position is raised by offset.</summary>
        public GH_Path Increment(int index, int offset = 1)
        {
            var copy = (int[])m_indices.Clone();
            copy[index] += offset;
            return new GH_Path(copy);
        }

        public int CompareTo(GH_Path other)
        {
            if (other is null) return 1;
            int n = Math.Min(Length, other.Length);
            for (int i = 0; i < n; i++)
            {
                int c = m_indices[i].CompareTo(other.m_indices[i]);
                if (c != 0) return c;
            }
            return Length.CompareTo(other.Length);
        }

        public override bool Equals(object obj) => obj is GH_Path p && m_indices.SequenceEqual(p.m_indices);

        public override int GetHashCode()
        {
            int h = 17;
            foreach (int i in m_indices) h = h * 31 + i;
            return h;
        }

        public static bool operator ==(GH_Path a, GH_Path b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(GH_Path a, GH_Path b) => !(a == b);

        public override string ToString() => "{" + string.Join(";", m_indices) + "}";
    }
}
