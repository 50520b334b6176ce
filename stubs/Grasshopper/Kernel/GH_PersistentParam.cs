// Stand-in for Grasshopper: parameters that keep data of their own, used when nothing is wired in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
    /// <summary>
    /// A parameter with persistent data: what the user set (SetPersistentData) stays with the
    /// parameter, is copied into the volatile data when no source is wired, and is written and
    /// read with the parameter.
    /// </summary>
    public abstract class GH_PersistentParam<T> : GH_Param<T>, IGH_PersistentDataOwner where T : class, IGH_Goo
    {
        private GH_Structure<T> m_persistent = new GH_Structure<T>();

        protected GH_PersistentParam(GH_InstanceDescription tag) : base(tag, GH_ParamAccess.item) { }

        protected GH_PersistentParam(GH_InstanceDescription tag, bool supportsTextProperties) : base(tag, GH_ParamAccess.item) { }

        protected GH_PersistentParam(string name, string nickname, string description, string category, string subcategory)
            : base(name, nickname, description, category, subcategory, GH_ParamAccess.item) { }

        public GH_Structure<T> PersistentData => m_persistent;

        public int PersistentDataCount => m_persistent.DataCount;

        /// <summary>Asks the user for one value; the plug-in's parameters answer without asking.</summary>
        protected abstract GH_GetterResult Prompt_Singular(ref T value);

        /// <summary>Asks the user for several values.</summary>
        protected abstract GH_GetterResult Prompt_Plural(ref List<T> values);

        /// <summary>Sets the persistent data from the prompt for one value, as the menu item would.</summary>
        public bool PromptSingular()
        {
            T value = null;
            if (Prompt_Singular(ref value) != GH_GetterResult.success) return false;
            SetPersistentData(value);
            return true;
        }

        /// <summary>Sets the persistent data from the prompt for several values, as the menu item would.</summary>
        public bool PromptPlural()
        {
            var values = new List<T>();
            if (Prompt_Plural(ref values) != GH_GetterResult.success) return false;
            SetPersistentData(values.Cast<object>().ToArray());
            return true;
        }

        /// <summary>
        /// Replaces the persistent data by these values (lists are taken item by item), each
        /// converted to T, all in branch {0}.
        /// </summary>
        public void SetPersistentData(params object[] values)
        {
            m_persistent.Clear();
            var path = new GH_Path(0);
            m_persistent.EnsurePath(path);
            if (values != null)
            {
                foreach (var value in values)
                {
                    if (value is IEnumerable list && !(value is string) && !(value is IGH_Goo))
                    {
                        foreach (var item in list) AppendPersistent(item, path);
                    }
                    else AppendPersistent(value, path);
                }
            }
            OnObjectChanged(GH_ObjectEventType.PersistentData);
        }

        public void SetPersistentData(GH_Structure<T> data)
        {
            m_persistent = data == null ? new GH_Structure<T>() : data.Duplicate();
            OnObjectChanged(GH_ObjectEventType.PersistentData);
        }

        void IGH_PersistentDataOwner.SetDefaults(object[] values) => SetPersistentData(values);

        private void AppendPersistent(object value, GH_Path path)
        {
            if (value == null) return;
            if (GH_GooCaster.TryConvert(value, out T goo)) m_persistent.Append(goo, path);
            else AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Data conversion failed from {GH_GooCaster.DescribeType(value)} to {TypeName}");
        }

        private protected override void CollectVolatileData_Custom()
        {
            foreach (var path in m_persistent.Paths)
            {
                EnsureVolatilePath(path);
                foreach (var item in m_persistent.get_Branch(path))
                    m_data.Append(item == null ? null : (T)item.Duplicate(), path);
            }
        }

        #region serialization
        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);
            var chunk = writer.CreateChunk("PersistentData");
            chunk.SetInt32("Count", m_persistent.PathCount);
            for (int b = 0; b < m_persistent.PathCount; b++)
            {
                var branch = chunk.CreateChunk("Branch", b);
                var path = m_persistent.get_Path(b);
                branch.SetString("Path", string.Join(";", path.Indices));
                var items = m_persistent.get_Branch(b);
                branch.SetInt32("Count", items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    var itemChunk = branch.CreateChunk("Item", i);
                    if (items[i] == null) continue;
                    itemChunk.SetString("TypeName", items[i].GetType().AssemblyQualifiedName);
                    items[i].Write(itemChunk);
                }
            }
            return true;
        }

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            var chunk = reader.FindChunk("PersistentData");
            if (chunk == null) return true;
            var data = new GH_Structure<T>();
            int branchCount = chunk.GetInt32("Count");
            for (int b = 0; b < branchCount; b++)
            {
                var branch = chunk.FindChunk("Branch", b);
                if (branch == null) continue;
                string text = branch.GetString("Path");
                var path = new GH_Path(string.IsNullOrEmpty(text) ? new int[0] : text.Split(';').Select(int.Parse).ToArray());
                var items = data.EnsurePath(path);
                int count = branch.GetInt32("Count");
                for (int i = 0; i < count; i++)
                {
                    var itemChunk = branch.FindChunk("Item", i);
                    string typeName = null;
                    if (itemChunk == null || !itemChunk.TryGetString("TypeName", ref typeName)) { items.Add(null); continue; }
                    var type = Type.GetType(typeName, false) ?? typeof(T);
                    if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) { items.Add(null); continue; }
                    var goo = (T)Activator.CreateInstance(type, true);
                    items.Add(goo.Read(itemChunk) ? goo : null);
                }
            }
            m_persistent = data;
            return true;
        }
        #endregion
    }
}
