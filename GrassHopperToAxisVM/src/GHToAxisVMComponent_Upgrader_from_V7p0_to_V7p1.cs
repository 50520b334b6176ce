/*
 * Upgrades the main transfer component and adds an explanatory text panel next to it on the
 * canvas. Upgrade records the input and output mappings, moves every input's sources and the
 * recipients of outputs 0 and 1 onto a new component, and swaps a component with the UpgradeTo id
 * into the document. It then adds a panel to the same document and fills it with follow-up
 * instructions. SetComponentPosition resizes that panel and places it above the swapped component.
 * Last, names across the document follow the canvas setting, and the component is expired so that
 * it recomputes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    public class GHToAxisVMComponent_Upgrader_from_V7p0_to_V7p1 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        private static Grasshopper.Kernel.GH_Document currentDocument;
        /// <summary>
        /// Public and replaced on each Upgrade call, so after an upgrade it refers to the panel
        /// added by the latest call.
        /// </summary>
        public GH_Panel newPanel = new GH_Panel();
        public DateTime Version
        {
            get { return new DateTime(2024, 06, 25, 17, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V7p0().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V7p1().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old inputs data mapping
            List<GH_DataMapping> inputMapping = new List<GH_DataMapping>();
            foreach (IGH_Param p in oldComponent.Params.Input)
                inputMapping.Add(p.DataMapping);
            // store old outputs data mapping
            List<GH_DataMapping> outputMapping = new List<GH_DataMapping>();
            // Mappings are collected for every output, in output order.
            foreach (IGH_Param p in oldComponent.Params.Output)
                outputMapping.Add(p.DataMapping);

            // migrate sources and recipients
            GrassHopperToAxisVMComponent_OBSOLETE_V7p1 newComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V7p1();
            MigrateSources(oldComponent, newComponent);
            // Recipients move from old output 0 to new output 0 and from old output 1 to new
            // output 1, so both components need at least two outputs.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[1], newComponent.Params.Output[1]);

            // replace old parameters with v7.1 parameters
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Both the panel and the renaming use the document being upgraded.
            currentDocument = document;

            // add notification panel
            newPanel = new GH_Panel();
            // The panel goes into the document being upgraded, which is the same one renamed
            // below.
            currentDocument.AddObject(newPanel, false, int.MaxValue);
            System.Text.StringBuilder resultString = new StringBuilder();
            // The text lists the manual steps the upgrade leaves to the user, such as setting
            // modifiers again and regrouping.
            resultString.Append("********************************************\n")
                .Append("******* After Upgrade components... ********\n")
                .Append("********************************************\n")
                .Append("\nThese actions may be necessary after the upgrade process:\n")
                .Append("1) Set the modifiers (flatten, graft etc.) on each upgraded AXISVM component again.\n")
                .Append("2) Replace the obsolete parameters (data containers) by hand.\n")
                .Append("3) If the upgraded components were part of any group, re-add them to the group.\n")
                .Append("4) If model is not transferred correctly, change any input parameter to trigger model update.\n")
                .Append("For background information and more hints read the add-on manual.");
            newPanel.SetUserText(resultString.ToString());
            GrassHopperToAxisVMComponent_OBSOLETE_V7p1 UpdatedComponent = new_component as GrassHopperToAxisVMComponent_OBSOLETE_V7p1;
            // Positioning needs the swapped component, because its bounds decide where the panel
            // goes.
            SetComponentPosition(UpdatedComponent, newPanel);

            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // refresh
            new_component.ExpireSolution(false);

            return new_component;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component new_component = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (new_component == null) return null;
            return new_component;
        }

        /// <summary>
        /// Uses the panel's current size as a unit. The bounds are set to four times that width and
        /// twice that height, and the pivot is put at the component's left edge, three panel
        /// heights plus 30 above its top. For example, a 100×20 panel over a component whose
        /// top-left is (50, 500) becomes 400×40 with its pivot at (50, 500 − 60 − 30) = (50, 410).
        /// </summary>
        private void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
        {
            // The panel is expired before its bounds are read, then expired again after its bounds
            // and pivot change.
            newPanel.ExpireSolution(true);
            float handleHeight = newPanel.Attributes.Bounds.Height;
            float handleWidth = newPanel.Attributes.Bounds.Width;
            RectangleF newRec = new RectangleF(0, 0, handleWidth * 4, handleHeight * 2);
            newPanel.Attributes.Bounds = newRec;
            float senderLeft = newSenderComponent.Attributes.Bounds.Left;
            float senderTop = newSenderComponent.Attributes.Bounds.Top;
            // A smaller y than the component's top puts the panel above it on the canvas.
            newPanel.Attributes.Pivot = new PointF(senderLeft, senderTop - (handleHeight * 3) - 30);
            newPanel.ExpireSolution(true);
        }
    }
}
