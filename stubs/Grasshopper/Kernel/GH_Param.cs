// Stand-in for Grasshopper: parameters, which hold a data tree of goo and pass it along wires.
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
    /// <summary>
    /// A parameter of goo type T. CollectData gathers the volatile data from the sources (each
    /// item converted to T through CastFrom, or CastTo of the item), or from the parameter's own
    /// data when nothing is wired, then applies the data mapping (flatten or graft).
    /// </summary>
    public abstract class GH_Param<T> : GH_ActiveObject, IGH_Param, IGH_ParamWiring where T : class, IGH_Goo
    {
        private protected GH_Structure<T> m_data = new GH_Structure<T>();
        private readonly List<IGH_Param> m_sources = new List<IGH_Param>();
        private readonly List<IGH_Param> m_recipients = new List<IGH_Param>();

        /// <summary>The component that owns this parameter, null for a floating parameter.</summary>
        internal IGH_Component m_owner;
        internal GH_ParamKind m_kind = GH_ParamKind.floating;

        protected GH_Param(GH_InstanceDescription tag) : base(tag) { }

        protected GH_Param(GH_InstanceDescription tag, GH_ParamAccess access) : base(tag) { Access = access; }

        protected GH_Param(string name, string nickname, string description, string category, string subcategory, GH_ParamAccess access)
            : base(name, nickname, description, category, subcategory)
        {
            Access = access;
        }

        public override void CreateAttributes()
        {
            if (m_owner != null) m_attributes = new GH_LinkedParamAttributes(this, m_owner.Attributes);
            else m_attributes = new GH_FloatingParamAttributes(this);
        }

        public override GH_Document OnPingDocument() => m_owner != null ? m_owner.OnPingDocument() : base.OnPingDocument();

        public Type Type => typeof(T);
        /// <summary>The TypeName of the goo it holds (e.g. "Number"), or the type's name when T cannot be made.</summary>
        public virtual string TypeName => (!typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null
            ? ((T)Activator.CreateInstance(typeof(T), true)).TypeName : null) ?? typeof(T).Name;
        public GH_ParamKind Kind => m_kind;
        public GH_ParamAccess Access { get; set; }
        public bool Optional { get; set; }
        public GH_DataMapping DataMapping { get; set; }

        /// <summary>Whether the user may change the nickname.</summary>
        public bool MutableNickName { get; set; } = true;

        /// <summary>The tags for the data mapping set on this parameter (flatten, graft).</summary>
        public GH_StateTagList StateTags => new GH_StateTagList(this);

        #region wires
        public IList<IGH_Param> Sources => m_sources.AsReadOnly();
        public IList<IGH_Param> Recipients => m_recipients;
        public int SourceCount => m_sources.Count;

        public void AddSource(IGH_Param source)
        {
            if (source == null || ReferenceEquals(source, this) || m_sources.Contains(source)) return;
            m_sources.Add(source);
            GH_ParamWires.AddRecipient(source, this);
            OnObjectChanged(GH_ObjectEventType.Input);
        }

        public void RemoveSource(IGH_Param source)
        {
            if (m_sources.Remove(source))
            {
                GH_ParamWires.RemoveRecipient(source, this);
                OnObjectChanged(GH_ObjectEventType.Input);
            }
        }

        public void RemoveAllSources()
        {
            foreach (var source in m_sources.ToList()) RemoveSource(source);
        }

        public bool ReplaceSource(IGH_Param old_source, IGH_Param new_source)
        {
            int index = m_sources.IndexOf(old_source);
            if (index < 0 || new_source == null) return false;
            GH_ParamWires.RemoveRecipient(old_source, this);
            if (m_sources.Contains(new_source)) m_sources.RemoveAt(index);
            else
            {
                m_sources[index] = new_source;
                GH_ParamWires.AddRecipient(new_source, this);
            }
            OnObjectChanged(GH_ObjectEventType.Input);
            return true;
        }

        IGH_Component IGH_ParamWiring.OwnerComponent => m_owner;
        void IGH_ParamWiring.SetOwner(IGH_Component owner, GH_ParamKind kind)
        {
            m_owner = owner;
            m_kind = owner == null ? GH_ParamKind.floating : kind;
            m_attributes = null;
        }

        void IGH_ParamWiring.AddRecipientInternal(IGH_Param recipient) { if (!m_recipients.Contains(recipient)) m_recipients.Add(recipient); }
        void IGH_ParamWiring.RemoveRecipientInternal(IGH_Param recipient) => m_recipients.Remove(recipient);
        #endregion

        #region data
        public IGH_Structure VolatileData => m_data;
        public int VolatileDataCount => m_data.DataCount;

        /// <summary>Puts an item (converted to T) at an index of a branch of the volatile data.</summary>
        public bool AddVolatileData(GH_Path path, int index, object data)
        {
            if (!GH_GooCaster.TryConvert(data, out T goo)) return false;
            m_data.Insert(goo, path, index);
            return true;
        }

        /// <summary>Appends an item converted to T to a branch; a failed conversion appends null and keeps an error.</summary>
        void IGH_ParamWiring.AppendConverted(object data, GH_Path path) => AppendConverted(data, path);
        internal void AppendConverted(object data, GH_Path path)
        {
            if (data == null) { m_data.Append(null, path); return; }
            if (GH_GooCaster.TryConvert(data, out T goo)) { m_data.Append(goo, path); return; }
            string message = $"Data conversion failed from {GH_GooCaster.DescribeType(data)} to {TypeName}";
            if (m_owner != null && m_kind == GH_ParamKind.output) m_owner.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
            else AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
            m_data.Append(null, path);
        }

        /// <summary>Puts the converted value at an index of the branch: it replaces what stands there (a gap's null).</summary>
        void IGH_ParamWiring.SetConverted(object data, GH_Path path, int index)
        {
            var branch = m_data.EnsurePath(path);
            while (branch.Count < index) branch.Add(default(T));
            AppendConverted(data, path);
            if (index < branch.Count - 1)
            {
                branch[index] = branch[branch.Count - 1];
                branch.RemoveAt(branch.Count - 1);
            }
        }

        void IGH_ParamWiring.EnsureVolatilePath(GH_Path path) => m_data.EnsurePath(path);
        private protected void EnsureVolatilePath(GH_Path path) => m_data.EnsurePath(path);

        public override void ClearData()
        {
            m_data.Clear();
            Phase = GH_SolutionPhase.Blank;
            ClearRuntimeMessages();
        }

        public override void CollectData()
        {
            m_data.Clear();
            if (m_sources.Count > 0)
            {
                foreach (var source in m_sources)
                {
                    var tree = source.VolatileData;
                    foreach (var path in tree.Paths)
                    {
                        m_data.EnsurePath(path);
                        foreach (var item in tree.get_Branch(path))
                            AppendConverted(item, path);
                    }
                }
            }
            else
            {
                CollectVolatileData_Custom();
            }
            PostProcessData();
            Phase = GH_SolutionPhase.Collected;
        }

        /// <summary>Fills the volatile data when no source is wired; persistent parameters copy their own data.</summary>
        private protected virtual void CollectVolatileData_Custom() { }

        private void PostProcessData()
        {
            switch (DataMapping)
            {
                case GH_DataMapping.Flatten: m_data.Flatten(); break;
                case GH_DataMapping.Graft: m_data.Graft(); break;
            }
        }

        public override void ComputeData()
        {
            if (Phase != GH_SolutionPhase.Collected) CollectData();
            Phase = GH_SolutionPhase.Computed;
        }
        #endregion

        #region expiry
        /// <summary>
        /// An input expires its component; an output expires what is wired to it (its component
        /// clears it); a floating parameter clears its data and expires what is wired to it.
        /// </summary>
        public override void ExpireSolution(bool recompute)
        {
            if (m_owner != null && m_kind == GH_ParamKind.input) { m_owner.ExpireSolution(recompute); return; }
            if (m_owner != null && m_kind == GH_ParamKind.output)
            {
                ExpireDownStreamObjects();
                if (recompute) GH_Document.Recompute(this);
                return;
            }
            base.ExpireSolution(recompute);
        }

        protected override void ExpireDownStreamObjects()
        {
            foreach (var recipient in m_recipients.ToList()) recipient.ExpireSolution(false);
        }
        #endregion

        #region preview
        /// <summary>The box around the items of the volatile data that preview themselves.</summary>
        protected Rhino.Geometry.BoundingBox Preview_ComputeClippingBox()
        {
            var box = Rhino.Geometry.BoundingBox.Empty;
            foreach (var item in m_data.AllData(true))
                if (item is IGH_PreviewData preview) box.Union(preview.ClippingBox);
            return box;
        }

        /// <summary>Draws the wires of the items of the volatile data that preview themselves.</summary>
        protected void Preview_DrawWires(IGH_PreviewArgs args)
        {
            var wireArgs = new GH_PreviewWireArgs(args.Viewport, args.Display, args.WireColour, args.DefaultCurveThickness);
            foreach (var item in m_data.AllData(true))
                if (item is IGH_PreviewData preview) preview.DrawViewportWires(wireArgs);
        }
        #endregion

        #region serialization
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            writer.SetInt32("Access", (int)Access);
            writer.SetInt32("Mapping", (int)DataMapping);
            writer.SetBoolean("Optional", Optional);
            return true;
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            int value = 0;
            bool flag = false;
            if (reader.TryGetInt32("Access", ref value)) Access = (GH_ParamAccess)value;
            if (reader.TryGetInt32("Mapping", ref value)) DataMapping = (GH_DataMapping)value;
            if (reader.TryGetBoolean("Optional", ref flag)) Optional = flag;
            return true;
        }
        #endregion
    }

    /// <summary>Keeps the recipients list of a source parameter in step with the sources list of its recipients.</summary>
    internal interface IGH_ParamWiring
    {
        void AddRecipientInternal(IGH_Param recipient);
        void RemoveRecipientInternal(IGH_Param recipient);
        IGH_Component OwnerComponent { get; }
        void SetOwner(IGH_Component owner, GH_ParamKind kind);
        void AppendConverted(object data, GH_Path path);
        void SetConverted(object data, GH_Path path, int index);
        void EnsureVolatilePath(GH_Path path);
    }

    internal static class GH_ParamWires
    {
        internal static void AddRecipient(IGH_Param source, IGH_Param recipient) => (source as IGH_ParamWiring)?.AddRecipientInternal(recipient);
        internal static void RemoveRecipient(IGH_Param source, IGH_Param recipient) => (source as IGH_ParamWiring)?.RemoveRecipientInternal(recipient);
    }

    /// <summary>Turns any value into goo of a wanted type, the way parameters and data access do.</summary>
    internal static class GH_GooCaster
    {
        internal static string DescribeType(object data) => data is IGH_Goo goo ? goo.TypeName : data?.GetType().Name ?? "null";

        /// <summary>
        /// The value itself when it is a T already; else a new T that casts from the value (or from
        /// what the goo holds); else what the goo casts itself to.
        /// </summary>
        internal static bool TryConvert<T>(object data, out T result) where T : class, IGH_Goo
        {
            result = null;
            if (data == null) return false;
            if (data is T t) { result = t; return true; }
            if (typeof(T) == typeof(IGH_Goo) || typeof(T).IsAbstract || typeof(T).IsInterface)
            {
                result = (data as IGH_Goo ?? WrapPlain(data)) as T;
                return result != null;
            }
            if (data is IGH_Goo goo && goo.CastTo(out T target) && target != null) { result = target; return true; }
            if (typeof(T).GetConstructor(Type.EmptyTypes) == null) return false;
            var fresh = (T)Activator.CreateInstance(typeof(T), true);
            if (fresh.CastFrom(data)) { result = fresh; return true; }
            if (data is IGH_Goo g)
            {
                object inner = g.ScriptVariable();
                if (inner != null && !ReferenceEquals(inner, data) && fresh.CastFrom(inner)) { result = fresh; return true; }
            }
            return false;
        }

        /// <summary>Plain values in goo of their kind; anything else in an object wrapper.</summary>
        internal static IGH_Goo WrapPlain(object data)
        {
            switch (data)
            {
                case null: return null;
                case IGH_Goo goo: return goo;
                case double d: return new GH_Number(d);
                case float f: return new GH_Number(f);
                case int i: return new GH_Integer(i);
                case bool b: return new GH_Boolean(b);
                case string s: return new GH_String(s);
                case System.Drawing.Color c: return new GH_Colour(c);
                case Rhino.Geometry.Point3d p: return new GH_Point(p);
                case Rhino.Geometry.Vector3d v: return new GH_Vector(v);
                case Rhino.Geometry.Line l: return new GH_Line(l);
                case Rhino.Geometry.Curve crv: return new GH_Curve(crv);
                case Rhino.Geometry.Mesh m: return new GH_Mesh(m);
                case Rhino.Geometry.Plane pl: return new GH_Plane(pl);
                default: return new GH_ObjectWrapper(data);
            }
        }
    }
}
