// The context-menu item behind Converter.AddItem, with which a
// component offers "Create list of ..." for one of its enum inputs.
using System;
using System.Drawing;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// One menu entry of a component's context menu. Clicking it puts the prepared value list on
    /// the canvas left of the component's input inputID and wires it to that input, so the user
    /// picks the enum member from a list instead of typing it.
    /// </summary>
    public class ValueListCreator_ToolTipMenu
    {
        /// <summary>
        /// Horizontal gap in canvas units between the value list and the input it feeds.
        /// </summary>
        private const float Gap = 30f;

        private readonly int inputID;
        private readonly GH_ValueList valueList;

        public ValueListCreator_ToolTipMenu(int inputID, GH_ValueList valueList, string menuItemText, string menuToolTipText)
        {
            this.inputID = inputID;
            this.valueList = valueList;
            MenuItemText = menuItemText;
            MenuToolTipText = menuToolTipText;
        }

        /// <summary>
        /// Text of the menu entry.
        /// </summary>
        public string MenuItemText { get; set; }

        /// <summary>
        /// Tooltip of the menu entry.
        /// </summary>
        public string MenuToolTipText { get; set; }

        /// <summary>
        /// Menu click handler. The component whose menu was opened is the selected component of
        /// the active canvas's document (Grasshopper selects an object when its menu opens); the
        /// first selected component with an input at inputID is used. Nothing happens without a
        /// document or such a component.
        /// </summary>
        public void CreateValueListBesideSenderComponent(object sender, EventArgs e)
        {
            GH_Document document = Instances.ActiveCanvas?.Document;
            if (document == null || valueList == null) return;

            IGH_Component component = document.SelectedObjects()
                .OfType<IGH_Component>()
                .FirstOrDefault(c => c.Params.Input.Count > inputID);
            if (component == null) return;
            IGH_Param input = component.Params.Input[inputID];

            // The list is laid out once where it is, then moved so that its right edge sits a gap
            // left of the input and its middle at the input's height; this holds whatever point
            // of the box the pivot stands for.
            valueList.CreateAttributes();
            valueList.Attributes.PerformLayout();
            RectangleF inputBounds = input.Attributes.Bounds;
            RectangleF listBounds = valueList.Attributes.Bounds;
            PointF pivot = valueList.Attributes.Pivot;
            valueList.Attributes.Pivot = new PointF(
                pivot.X + (inputBounds.Left - Gap - listBounds.Right),
                pivot.Y + (inputBounds.Top + inputBounds.Height / 2f) - (listBounds.Top + listBounds.Height / 2f));
            valueList.Attributes.ExpireLayout();

            document.AddObject(valueList, false);
            input.AddSource(valueList);
            component.ExpireSolution(true);
        }
    }
}
