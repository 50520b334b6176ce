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
    /// Upgrades the sender to its V6p2 form and places a panel listing the steps the user must do
    /// by hand.
    /// </summary>
    public class GrasshopperToAxisVMComponent_Upgrader_from_V5p1_to_V6p2 : IGH_UpgradeObject
    {
        /// <summary>
        /// This property must return the version when the new component became available as replacement.
        /// Instances that have an older version number will be replaceable / upgradable.
        /// Instances that have the same version number (or a higher number) will be ignored.
        /// </summary>
        public DateTime Version
        {
            // Later than the element upgraders, so this runs as a separate upgrade step.
            get { return new DateTime(2023, 9, 20, 17, 0, 0); }
        }


        /// <summary>
        /// This property must return the guid of the old component that you want to replace.
        /// This is the release where automatic entities have been implemented
        /// </summary>
        public Guid UpgradeFrom
        {
            // The guid is read from a throwaway instance of the old class.
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V5p1().ComponentGuid; }
        }

        /// <summary>
        /// This property must return the guid of the new component that will replace the old component.
        /// </summary>
        public Guid UpgradeTo
        {
            // The target is itself the next obsolete version, which the V6p2 to V7p0 upgrader then
            // replaces in turn.
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V6p2().ComponentGuid; }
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
            // Output mappings are not saved here, so the outputs keep the new component's
            // defaults.
            foreach (IGH_Param input in oldComponent.Params.Input)
                oldMappings.Add(input.DataMapping);

            // Create new component and perform migration.
            GrassHopperToAxisVMComponent_OBSOLETE_V6p2 newSenderComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V6p2();
            // Old input i is wired to new input i, so the new sender needs at least as many
            // inputs.
            MigrateSources(oldComponent, newSenderComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newSenderComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newSenderComponent, oldComponent);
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

            // A new panel is created and added on every call, so upgrading several senders leaves
            // several panels.
            currentDocument.AddObject(newPanel, false, Int32.MaxValue);
            
            StringBuilder userText = new StringBuilder();
            userText.Append("********************************************\n")
                    .Append("******* After Upgrade components... ********\n")
                    .Append("********************************************\n")
                    .Append("\nThese actions may be necessary after the upgrade process:\n")
                    .Append("1) Set the modifiers on each AXISVM component again (except of Flatten and Graft).\n")
                    .Append("2) Replace the parameters (data containers) by hand.\n\n")
                    .Append("For background information and more hints read the add-on manual.");
            // The text uses the newline character \n as its line separator.
            newPanel.SetUserText(userText.ToString());


            // position the new panel above the new component
            GH_Component newComp = newComponent as GH_Component;
            // The cast is null if the swap failed, and positioning then throws.
            SetComponentPosition(newComp, newPanel);

            
            // Restore old component settings
            for (int i = 0; i < oldMappings.Count; i++)
                newComp.Params.Input[i].DataMapping = oldMappings[i];

            // Trigger CanvasFullNames
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Make the new component happy.
            newComponent.ExpireSolution(false);

            return newComponent;

        }

        /// <summary>
        /// Same index-for-index wiring for all old inputs.
        /// </summary>
        static private void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        /// <summary>
        /// Null when Grasshopper rejects the swap.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null)
                return null;
            return newComponent;
        }

        /// <summary>
        /// The panel is expired first so its attributes have a size; it is then made 4 times as
        /// wide and twice as tall as that size. Its top-left corner goes 3 times the original
        /// height plus 30 above the component, for example 3·20+30 = 90 units up for a 20-unit-high
        /// panel.
        /// </summary>
        void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
        {

            newPanel.ExpireSolution(true);
            float heightNewPanel = (float)newPanel.Attributes.Bounds.Height;
            float widthNewPanel  = (float)newPanel.Attributes.Bounds.Width;

            RectangleF bounds = new RectangleF(0.0f, 0.0f, widthNewPanel * 4, heightNewPanel * 2);
            newPanel.Attributes.Bounds = bounds;

            // position the new panel above the new component
            float leftPosNewComponent = (float)newSenderComponent.Attributes.Bounds.Left;
            float topPosNewComponent  = (float)newSenderComponent.Attributes.Bounds.Top;

            // The gap uses the original height, 3h+30, while the panel is now 2h tall, so it
            // always leaves about h+30 of space above the component.
            newPanel.Attributes.Pivot = new PointF(leftPosNewComponent, topPosNewComponent - 3 * heightNewPanel - 30.0f);

            newPanel.ExpireSolution(true);
        }

        /// <summary>
        /// This public field keeps a reference to the panel, and each upgrade call replaces it.
        /// </summary>
        public GH_Panel newPanel = new GH_Panel();

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;
    }
}
