// Stand-in for Grasshopper: the base of everything that lives on a document (names, guids, attributes, menus, expiry).
using System;
using System.Drawing;
using System.Windows.Forms;
using GH_IO.Serialization;

namespace Grasshopper.Kernel
{
    /// <summary>Names and the category an object is listed under, and the id of this instance.</summary>
    public class GH_InstanceDescription : IGH_InstanceDescription
    {
        public GH_InstanceDescription() { }

        public GH_InstanceDescription(string name, string nickname, string description, string category, string subcategory)
        {
            Name = name;
            NickName = nickname;
            Description = description;
            Category = category;
            SubCategory = subcategory;
        }

        public string Name { get; set; }
        public string NickName { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public Guid InstanceGuid { get; internal set; } = Guid.NewGuid();
    }

    public class GH_ObjectChangedEventArgs : EventArgs
    {
        public GH_ObjectChangedEventArgs(GH_ObjectEventType type) { Type = type; }
        public GH_ObjectEventType Type { get; }
    }

    public abstract class GH_DocumentObject : GH_InstanceDescription, IGH_DocumentObject
    {
        /// <summary>The attributes; CreateAttributes fills it the first time Attributes is read.</summary>
        protected IGH_Attributes m_attributes;

        /// <summary>The document this object was added to; parameters of a component ask their component.</summary>
        internal GH_Document m_document;

        protected GH_DocumentObject() { }

        protected GH_DocumentObject(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory) { }

        protected GH_DocumentObject(GH_InstanceDescription tag)
            : this(tag.Name, tag.NickName, tag.Description, tag.Category, tag.SubCategory) { }

        public abstract Guid ComponentGuid { get; }

        public virtual GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>The 24x24 icon; a blank one when the object has none.</summary>
        protected virtual Bitmap Icon => null;

        public Bitmap Icon_24x24 => Icon ?? new Bitmap(24, 24);

        public IGH_Attributes Attributes
        {
            get
            {
                if (m_attributes == null) CreateAttributes();
                return m_attributes;
            }
            set { m_attributes = value; }
        }

        public abstract void CreateAttributes();

        public virtual GH_Document OnPingDocument()
        {
            if (m_document != null) return m_document;
            var parent = m_attributes?.Parent?.DocObject;
            return parent != null && !ReferenceEquals(parent, this) ? parent.OnPingDocument() : null;
        }

        public virtual void ExpireSolution(bool recompute) { }

        public event GH_ObjectChangedEventHandler ObjectChanged;

        public void OnObjectChanged(GH_ObjectEventType eventType)
        {
            ObjectChanged?.Invoke(this, new GH_ObjectChangedEventArgs(eventType));
        }

        /// <summary>Asks for a redraw of the canvas that shows this object.</summary>
        public void OnDisplayExpired(bool redraw)
        {
            if (redraw) Instances.ActiveCanvas?.Invalidate();
        }

        /// <summary>Drops what the viewport shows of this object; the preview is computed again when drawn.</summary>
        public void ExpirePreview(bool redraw) => OnDisplayExpired(redraw);

        /// <summary>Marks the start of an undoable change; the stand-in keeps no undo history.</summary>
        public Guid RecordUndoEvent(string name) => Guid.NewGuid();

        #region menus
        /// <summary>Builds the object's context menu: its name, then what the object adds.</summary>
        public virtual bool AppendMenuItems(ToolStripDropDown menu)
        {
            Menu_AppendItem(menu, NickName ?? Name);
            AppendAdditionalMenuItems(menu);
            return true;
        }

        public virtual void AppendAdditionalMenuItems(ToolStripDropDown menu) { }

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text)
            => Menu_AppendItem(menu, text, null, null, true, false);

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click)
            => Menu_AppendItem(menu, text, click, null, true, false);

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click, bool enabled)
            => Menu_AppendItem(menu, text, click, null, enabled, false);

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click, bool enabled, bool @checked)
            => Menu_AppendItem(menu, text, click, null, enabled, @checked);

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click, Image icon, bool enabled, bool @checked)
        {
            var item = new ToolStripMenuItem(text, icon);
            if (click != null) item.Click += click;
            item.Enabled = enabled;
            item.Checked = @checked;
            menu?.Items.Add(item);
            return item;
        }
        #endregion

        #region serialization
        public virtual bool Write(GH_IWriter writer)
        {
            writer.SetString("Name", Name);
            writer.SetString("NickName", NickName);
            writer.SetString("InstanceGuid", InstanceGuid.ToString());
            return true;
        }

        public virtual bool Read(GH_IReader reader)
        {
            string text = null;
            if (reader.TryGetString("Name", ref text)) Name = text;
            if (reader.TryGetString("NickName", ref text)) NickName = text;
            if (reader.TryGetString("InstanceGuid", ref text) && Guid.TryParse(text, out Guid id)) InstanceGuid = id;
            return true;
        }
        #endregion
    }
}
