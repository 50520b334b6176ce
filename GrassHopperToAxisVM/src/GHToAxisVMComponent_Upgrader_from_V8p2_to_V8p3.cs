using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades an obsolete V8p2 component on the canvas to the current component, keeping wiring
    /// and data mappings, and places a note panel above the result.
    /// </summary>
    public class GHToAxisVMComponent_Upgrader_from_V8p2_to_V8p3 : IGH_UpgradeObject
    {
        public GH_Panel newPanel = new GH_Panel();
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        /// <summary>
        /// Grasshopper orders upgraders by this date, so it must stay fixed once released.
        /// </summary>
        public DateTime Version   //each upgrader has to be given the date, it should not be changed!
        {
            get { return new DateTime(2026, 2, 11, 10, 0, 0); } //time is irrelevant because the date is unique
        }

        /// <summary>
        /// Builds a throwaway instance only to read its GUID.
        /// </summary>
        public Guid UpgradeFrom
        {
            get
            {
                return new GrassHopperToAxisVMComponent_OBSOLETE_V8p2().ComponentGuid;
            }
        }//get the GUID of the old version of the component

        public Guid UpgradeTo
        {
            get
            {
                return new GrassHopperToAxisVMComponent().ComponentGuid;
            }
        }// get the GUID of the actual version of the new component

        /// <summary>
        /// Assumes the old and new components have the same inputs in the same order and at least
        /// two outputs; an index beyond the new component's parameters throws.
        /// </summary>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            //get the component which is to be upgraded
            IGH_Component oldComponent = target as IGH_Component;
            //get all input parameters

            List<GH_DataMapping> dataMappings = new List<GH_DataMapping>();
            foreach (var parameter in oldComponent.Params.Input)
            {
                dataMappings.Add(parameter.DataMapping);
            }
            //get all output parameters
            List<GH_DataMapping> dataMappingsOut = new List<GH_DataMapping>();
            foreach (var parameter in oldComponent.Params.Output)
            {
                dataMappingsOut.Add(parameter.DataMapping);
            }
            //create a new target component and apply all data mappings to its parameters

            GrassHopperToAxisVMComponent newComponent = new GrassHopperToAxisVMComponent();
            // Mappings are copied by index, so input i of the old component maps onto input i of
            // the new one.
            for (int i = 0; i < dataMappings.Count; i++)
            {
                newComponent.Params.Input[i].DataMapping = dataMappings[i];
            }
            for (int i = 0; i < dataMappingsOut.Count; i++)
            {
                newComponent.Params.Output[i].DataMapping = dataMappingsOut[i];
            }

            //migrate the input sources of the parameters from the old to the new component
            MigrateSources(oldComponent, newComponent);

            //migrate the output recipients from the old to the new component
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            // Only the first two outputs get their recipients moved; wires on any further output
            // are not carried over.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[1], newComponent.Params.Output[1]);

            //Instruct Grasshopper to replace the parameters of the component on the canvas with the parameters of the new component. This should be always called.

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            // Both replace calls must come after sources and recipients are migrated, because they
            // take over the new parameters and the migrated wiring with them.
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            //swap the new component with the old component
            IGH_DocumentObject swappedComponent = SwapComponent(oldComponent);


            //Place panel with upgrade information above the new component 
            activeCanvas = Instances.ActiveCanvas;
            // The panel goes into the document being upgraded.
            currentDocument = document;

            newPanel = new GH_Panel();    // New panel to be placed above the new 'actions' component
            // The panel is added before its text and position are set; int.MaxValue puts it at the
            // end of the document's object order.
            currentDocument.AddObject(newPanel, false, int.MaxValue);

            #region // width of the panel text must be max 45 characters per line
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each line ends with a newline and is kept to 45 characters at most, so it fits the
            // panel width set below.
            sb.Append("********************************************\n")
                .Append("******* After Upgrade components... ********\n")
                .Append("********************************************\n")
                .Append("\nThese actions may be necessary after the upgrade process:\n")
                .Append("1) On the other upgraded components the flatten and graft modifiers are kept, but others (e.g. simplify) must be redefined.\n")
                .Append("2) If the upgraded components were part of any group, recreate the group or re-add them to the group.\n")
                .Append("3) User may customize the wire display that is reset to default style during the upgrade process.\n")
                .Append("4) If model is not transferred correctly, change any input parameter to trigger model update.\n")
                .Append("For background information and more hints read the add-on manual.");
            newPanel.SetUserText(sb.ToString());
            #endregion
            // If the swap returned null, this cast is null as well and positioning fails.
            GrassHopperToAxisVMComponent swappedSender = swappedComponent as GrassHopperToAxisVMComponent;
            SetComponentPosition(swappedSender, newPanel);

            // Swapping can reset the name display, so the whole document is brought back to the
            // user's full-name or nickname setting.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Expiring without recomputing marks the new component for the next solution.
            swappedComponent.ExpireSolution(false);

            //return the new component
            return swappedComponent;
        }

        /// <summary>
        /// Pairs inputs by index; the target needs at least as many inputs as the source.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {

                 GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);

            }
        }
        /// <summary>
        /// Returns null when Grasshopper cannot swap the component.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (newComponent == null)
                return null;

            return newComponent;
        }


        /// <summary>
        /// The first expire lets the panel lay out and measure its default bounds before they are
        /// read. The bounds are then widened four times and made twice as tall. The pivot is set at
        /// three times the original height plus 30 above the component's top-left. Example: a
        /// 20-high panel is placed 90 units above the component.
        /// </summary>
        private void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
        {
            newPanel.ExpireSolution(true);

            float pHeight = newPanel.Attributes.Bounds.Height;
            float pWidth = newPanel.Attributes.Bounds.Width;
            RectangleF boundsPanel = new RectangleF(0, 0, pWidth * 4, pHeight * 2);
            newPanel.Attributes.Bounds = boundsPanel;

            float posX = newSenderComponent.Attributes.Bounds.Left;
            float posY = newSenderComponent.Attributes.Bounds.Top;
            newPanel.Attributes.Pivot = new PointF(posX, posY - pHeight * 3 - 30);

            newPanel.ExpireSolution(true);
        }

    }
}
