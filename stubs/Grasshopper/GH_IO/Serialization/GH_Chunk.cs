// Stand-in for Grasshopper's GH_IO: an in-memory chunk that is both writer and reader.
using System;
using System.Collections.Generic;

namespace GH_IO.Serialization
{
    /// <summary>
    /// A named node holding items keyed by name and index, and child chunks keyed the same way.
    /// What is set is kept as it was given, so reading gives back exactly what was written.
    /// </summary>
    public class GH_Chunk : GH_IWriter, GH_IReader
    {
        private readonly Dictionary<(string, int), object> m_items = new Dictionary<(string, int), object>();
        private readonly List<GH_Chunk> m_chunks = new List<GH_Chunk>();

        public GH_Chunk(string name) : this(name, -1) { }
        public GH_Chunk(string name, int index)
        {
            Name = name;
            Index = index;
        }

        public string Name { get; }
        public int Index { get; }

        private static (string, int) Key(string name, int index) => (name ?? throw new ArgumentNullException(nameof(name)), index);

        private void Set(string name, int index, object value) => m_items[Key(name, index)] = value;

        private T Get<T>(string name, int index)
        {
            if (!m_items.TryGetValue(Key(name, index), out object value))
                throw new KeyNotFoundException($"Chunk '{Name}' holds no item '{name}'" + (index >= 0 ? $" ({index})" : "") + ".");
            if (value is T t) return t;
            throw new InvalidCastException($"Item '{name}' of chunk '{Name}' is a {value?.GetType().Name ?? "null"}, not a {typeof(T).Name}.");
        }

        private bool TryGet<T>(string name, ref T value)
        {
            if (name != null && m_items.TryGetValue((name, -1), out object stored) && stored is T t)
            {
                value = t;
                return true;
            }
            return false;
        }

        public void SetInt32(string item_name, int item_value) => Set(item_name, -1, item_value);
        public void SetDouble(string item_name, double item_value) => Set(item_name, -1, item_value);
        public void SetString(string item_name, string item_value) => Set(item_name, -1, item_value);
        public void SetBoolean(string item_name, bool item_value) => Set(item_name, -1, item_value);
        public void SetDoubleArray(string item_name, double[] item_value) => Set(item_name, -1, item_value == null ? null : (double[])item_value.Clone());

        public bool ItemExists(string item_name) => item_name != null && m_items.ContainsKey((item_name, -1));

        public int GetInt32(string item_name) => Get<int>(item_name, -1);
        public double GetDouble(string item_name) => Get<double>(item_name, -1);
        public string GetString(string item_name) => ItemExists(item_name) && m_items[(item_name, -1)] == null ? null : Get<string>(item_name, -1);
        public bool GetBoolean(string item_name) => Get<bool>(item_name, -1);
        public double[] GetDoubleArray(string item_name)
        {
            if (ItemExists(item_name) && m_items[(item_name, -1)] == null) return null;
            return (double[])Get<double[]>(item_name, -1).Clone();
        }

        public bool TryGetInt32(string item_name, ref int value) => TryGet(item_name, ref value);
        public bool TryGetString(string item_name, ref string value) => TryGet(item_name, ref value);
        public bool TryGetBoolean(string item_name, ref bool value) => TryGet(item_name, ref value);

        public GH_IWriter CreateChunk(string chunk_name) => CreateChunk(chunk_name, -1);
        public GH_IWriter CreateChunk(string chunk_name, int chunk_index)
        {
            m_chunks.RemoveAll(c => c.Name == chunk_name && c.Index == chunk_index);
            var chunk = new GH_Chunk(chunk_name, chunk_index);
            m_chunks.Add(chunk);
            return chunk;
        }

        public GH_IReader FindChunk(string chunk_name) => m_chunks.Find(c => c.Name == chunk_name);
        public GH_IReader FindChunk(string chunk_name, int chunk_index) => m_chunks.Find(c => c.Name == chunk_name && c.Index == chunk_index);
    }
}
