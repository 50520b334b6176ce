// Stand-in for Grasshopper: value lists, which offer named values and put the selected one out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Special
{
    /// <summary>
    /// One entry of a value list: a name, and an expression that gives its value (an integer, a
    /// number, a quoted text, True or False; anything else is taken as text).
    /// </summary>
    public class GH_ValueListItem
    {
        public GH_ValueListItem(string name, string expression)
        {
            Name = name;
            Expression = expression;
        }

        public string Name { get; set; }
        public string Expression { get; set; }
        public bool Selected { get; set; }

        public IGH_Goo Value
        {
            get
            {
                // Only literal values are matched here. Grasshopper runs the expression through
                // its expression parser, so an expression with operators is evaluated there but
                // kept as text here.
                string text = (Expression ?? string.Empty).Trim();
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return new GH_Integer(i);
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return new GH_Number(d);
                if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') return new GH_String(text.Substring(1, text.Length - 2));
                if (string.Equals(text, "true", StringComparison.OrdinalIgnoreCase)) return new GH_Boolean(true);
                if (string.Equals(text, "false", StringComparison.OrdinalIgnoreCase)) return new GH_Boolean(false);
                return new GH_String(text);
            }
        }
    }

    /// <summary>A floating parameter whose data are the values of its selected items (the first item when none is selected).</summary>
    public class GH_ValueList : GH_Param<IGH_Goo>
    {
        public GH_ValueList()
            : base(new GH_InstanceDescription("Value List", "List", "Provides a list of preset values to choose from", "Params", "Input"))
        {
        }

        public override Guid ComponentGuid => new Guid("00000000-0000-4000-8000-0000000000a1");

        public List<GH_ValueListItem> ListItems { get; } = new List<GH_ValueListItem>();

        /// <summary>Selects the item at this position only.</summary>
        public void SelectItem(int index)
        {
            if (index < 0 || index >= ListItems.Count) return;
            for (int i = 0; i < ListItems.Count; i++) ListItems[i].Selected = i == index;
            OnObjectChanged(GH_ObjectEventType.PersistentData);
        }

        private protected override void CollectVolatileData_Custom()
        {
            var path = new Data.GH_Path(0);
            EnsureVolatilePath(path);
            var selected = ListItems.Where(i => i.Selected).ToList();
            if (selected.Count == 0 && ListItems.Count > 0) selected.Add(ListItems[0]);
            foreach (var item in selected) m_data.Append(item.Value, path);
        }

        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);
            writer.SetInt32("ListCount", ListItems.Count);
            for (int i = 0; i < ListItems.Count; i++)
            {
                var chunk = writer.CreateChunk("ListItem", i);
                chunk.SetString("Name", ListItems[i].Name);
                chunk.SetString("Expression", ListItems[i].Expression);
                chunk.SetBoolean("Selected", ListItems[i].Selected);
            }
            return true;
        }

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            int count = 0;
            if (!reader.TryGetInt32("ListCount", ref count)) return true;
            ListItems.Clear();
            for (int i = 0; i < count; i++)
            {
                var chunk = reader.FindChunk("ListItem", i);
                if (chunk == null) continue;
                ListItems.Add(new GH_ValueListItem(chunk.GetString("Name"), chunk.GetString("Expression")) { Selected = chunk.GetBoolean("Selected") });
            }
            return true;
        }
    }

    /// <summary>A panel: a floating parameter whose data is the text the user typed.</summary>
    public class GH_Panel : GH_Param<IGH_Goo>
    {
        public GH_Panel()
            : base(new GH_InstanceDescription("Panel", "Panel", "A panel for text", "Params", "Input"))
        {
        }

        public override Guid ComponentGuid => new Guid("00000000-0000-4000-8000-0000000000a2");

        public string UserText { get; private set; } = string.Empty;

        public void SetUserText(string text)
        {
            UserText = text ?? string.Empty;
            OnObjectChanged(GH_ObjectEventType.PersistentData);
        }

        private protected override void CollectVolatileData_Custom()
        {
            var path = new Data.GH_Path(0);
            EnsureVolatilePath(path);
            if (UserText.Length > 0) m_data.Append(new GH_String(UserText), path);
        }
    }
}
