using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special; // Needed for GH_Panel
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Text;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the sender from V6p2 to V7p0, keeping two outputs and adding an instruction panel.
    /// </summary>
    public class GHToAxisVMComponent_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// This property must return the version when the new component became available as replacement.
        /// Instances that have an older version number will be replaceable / upgradable.
        /// Instances that have the same version number (or a higher number) will be ignored.
        /// </summary>
        public DateTime Version
        {
            // Set to a time later on the same day as the seismic upgrader.
            get { return new DateTime(2024, 3, 28, 17, 0, 0); }
        }


        /// <summary>
        /// This property must return the guid of the old component that you want to replace.
        /// </summary>
        public Guid UpgradeFrom
        {
            // The source is the V6p2 sender that the earlier upgrader produced.
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V6p2().ComponentGuid; }
        }

        /// <summary>
        /// This property must return the guid of the new component that will replace the old component.
        /// </summary>
        public Guid UpgradeTo
        {
            // The target is again an obsolete class, so a further upgrader may follow.
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V7p2().ComponentGuid; }
        }

        /// <summary>
        /// This is the core of the update component.
        /// It is executed for every single replacable / upgradable instance of the old component.
        /// 
        /// ######################################
        /// Advanced techniques not implemented here:
        ///     ReplaceVariable() removes a variable input and replaces it with another parameter.
        ///     InsertParameter() ads a new input or output parameter at the specified location.
        ///     RemoveNatural() removes a natural input or output parameter at the specified location
        /// </summary>
        /// <param name="target">Instance of the old version component that should be replaced.</param>
        /// <param name="document">Grasshopper Document that contains the old version component.</param>
        /// <returns>IGH_DocumentObject that should take the place of the old version component.</returns>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast to work with implementation specific functionality.
            IGH_Component oldComponent = target as IGH_Component;

            // Capture old component settings
            List<GH_DataMapping> oldMappings = new List<GH_DataMapping>();
            foreach (IGH_Param input in oldComponent.Params.Input)
                oldMappings.Add(input.DataMapping);

            // Unlike the V5p1 sender upgrader, every output mapping is kept here.
            List<GH_DataMapping> oldMappingsOut = new List<GH_DataMapping>();
            foreach (IGH_Param output in oldComponent.Params.Output)
                oldMappingsOut.Add(output.DataMapping);

            // Create new component and perform migration.
            GrassHopperToAxisVMComponent_OBSOLETE_V7p2 newSenderComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V7p2();
            // Old input i is wired to new input i.
            MigrateSources(oldComponent, newSenderComponent);
            GH_UpgradeUtil.MigrateRecipients(     oldComponent.Params.Output[0], newSenderComponent.Params.Output[0]);
            // Only outputs 0 and 1 are rewired; the old component must have at least two outputs.
            GH_UpgradeUtil.MigrateRecipients(     oldComponent.Params.Output[1], newSenderComponent.Params.Output[1]);
            GH_UpgradeUtil.ReplaceInputParameters( newSenderComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newSenderComponent, oldComponent);


            // Create upgraded instance of the component.
            IGH_DocumentObject newComponent = SwapComponent(oldComponent);


            // Add a GH_Panel on top of the new component
            activeCanvas = Instances.ActiveCanvas;
            // The panel goes into the document being upgraded.
            currentDocument = document;
            
            // newPanel has to be defined as member of this class. Otherwise newPanel gets collected by the garbage collector
            // in the middle of a grasshopper session which causes the plugin to break. The purpose of the panel is to
            // alert the user about the upgrade process.
            newPanel = new GH_Panel();

            // One panel is added per upgraded sender.
            currentDocument.AddObject(newPanel, false, Int32.MaxValue);
            
            StringBuilder userText = new StringBuilder();
            userText.Append("********************************************\n")
                    .Append("******* After Upgrade components... ********\n")
                    .Append("********************************************\n")
                    .Append("\nThese actions may be necessary after the upgrade process:\n")
                    .Append("1) Set the modifiers on each upgraded AXISVM component again (except of Flatten and Graft).\n")
                    .Append("2) Replace the parameters (data containers) by hand.\n")
                    .Append("3) If the upgraded components were part of any group, re-add them to the group.\n")
                    .Append("4) If model is not transferred correctly, change any input parameter to trigger model update.\n")
                    .Append("For background information and more hints read the add-on manual.");
            // The lines are separated by \n.
            newPanel.SetUserText(userText.ToString());



            // position the new panel above the new component
            GrassHopperToAxisVMComponent_OBSOLETE_V7p2 newComp = newComponent as GrassHopperToAxisVMComponent_OBSOLETE_V7p2;
            // Null if the swap failed or the type differs; positioning then throws.
            SetComponentPosition(newComp, newPanel);



            // Restore old component mapping (Flatten/Tree parameter) - necessary for iteration of any input parameter
            for (int i = 0; i < oldMappings.Count; i++)
                newComp.Params.Input[i].DataMapping = oldMappings[i];

            // The new sender needs at least as many outputs as the old one, or this throws.
            for (int i = 0; i < oldMappingsOut.Count; i++)
                newComp.Params.Output[i].DataMapping = oldMappingsOut[i];



            // Trigger CanvasFullNames
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Make the new component happy.
            newComponent.ExpireSolution(false);

            // Returns the swapped component; the panel stays in the document on its own.
            return newComponent;

        }

        /// <summary>
        /// Wires inputs index for index across all old inputs.
        /// </summary>
        static private void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        /// <summary>
        /// Returns null when the swap fails.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null)
                return null;
            return newComponent;
        }

        /// <summary>
        /// Scales the panel to 4 times its width and 2 times its height, then places it 3 times the
        /// old height plus 30 above the component's top-left corner.
        /// </summary>
        void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
        {
            // Only required for adding a panel to the new component
            newPanel.ExpireSolution(true);
            float heightNewPanel = (float)newPanel.Attributes.Bounds.Height;
            float widthNewPanel  = (float)newPanel.Attributes.Bounds.Width;

            RectangleF bounds = new RectangleF(0.0f, 0.0f, widthNewPanel * 4, heightNewPanel * 2);
            newPanel.Attributes.Bounds = bounds;

            // position the new panel above the new component
            float leftPosNewComponent = (float)newSenderComponent.Attributes.Bounds.Left;
            float topPosNewComponent  = (float)newSenderComponent.Attributes.Bounds.Top;

            // The offset uses the height before scaling, so the gap to the component is about one
            // original height plus 30.
            newPanel.Attributes.Pivot = new PointF(leftPosNewComponent, topPosNewComponent - 3 * heightNewPanel - 30.0f);

            newPanel.ExpireSolution(true);
        }

        /// <summary>
        /// Public field holding the last panel created.
        /// </summary>
        public GH_Panel newPanel = new GH_Panel();

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

    }
}
