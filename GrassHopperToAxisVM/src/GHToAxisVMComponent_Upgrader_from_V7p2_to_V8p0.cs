using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the V7p2 sender to the V8p0 sender with a one-to-one input layout, rewires the
    /// first two outputs, and posts a longer checklist panel above the new component.
    /// </summary>
    public class GHToAxisVMComponent_Upgrader_from_V7p2_to_V8p0 : IGH_UpgradeObject
    {
        // Static fields to store the active canvas and the current document
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        // Version of the upgrade process
        public DateTime Version
        {
            // This timestamp is later than the other V7p2-to-V8p0 upgraders from the same day.
            get { return new DateTime(2025, 2, 11, 10, 0, 0); }
        }

        // GUID of the component to upgrade from
        public Guid UpgradeFrom
        {
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V7p2().ComponentGuid; }
        }

        // GUID of the component to upgrade to
        public Guid UpgradeTo
        {
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V8p0().ComponentGuid; }
        }

        // Method to perform the upgrade
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast the target object to an IGH_Component
            IGH_Component sourceObj = target as IGH_Component;


            #region SAVE SETTINGS

            // List to store the data mappings of the input parameters of the old component
            List<GH_DataMapping> oldInputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param p in sourceObj.Params.Input)
                oldInputDataMappings.Add(p.DataMapping);

            // List to store the data mappings of the output parameters of the old component
            List<GH_DataMapping> oldOutputDataMappings = new List<GH_DataMapping>();
            // As in the V7p1 upgrader, these saved mappings are never reapplied, which is why step
            // 1 of the panel text asks for modifiers to be set again.
            foreach (IGH_Param p in sourceObj.Params.Output)
                oldOutputDataMappings.Add(p.DataMapping);

            #endregion


            #region REPLACE COMPONENT

            // Create an instance of the new component
            GrassHopperToAxisVMComponent_OBSOLETE_V8p0 newSenderComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V8p0();

            // Migrate the parameter sources from the old component to the new one
            MigrateSources(sourceObj, newSenderComponent);

            // Migrate the recipients from the old component's output parameters to the new one's
            GH_UpgradeUtil.MigrateRecipients(sourceObj.Params.Output[0], newSenderComponent.Params.Output[0]);
            // Only outputs 0 and 1 are rewired, so both senders must have at least two outputs.
            GH_UpgradeUtil.MigrateRecipients(sourceObj.Params.Output[1], newSenderComponent.Params.Output[1]);


            // Replace the input and output parameters of the old component with the new one
            GH_UpgradeUtil.ReplaceInputParameters(newSenderComponent, sourceObj);
            // The prototype's parameters are replaced before the swap, so its parameter counts
            // must match the old component's.
            GH_UpgradeUtil.ReplaceOutputParameters(newSenderComponent, sourceObj);

            // Swap the old component with the new one
            IGH_DocumentObject target_newSenderComponent = SwapComponent(sourceObj);

            #endregion


            #region SAVE DOCUMENT

            // Get the active canvas and store it in the static field
            activeCanvas = Instances.ActiveCanvas;
            // Get the document being upgraded
            currentDocument = document;

            // Create a new panel to display a message
            newPanel = new GH_Panel();

            // Add the panel to the document
            currentDocument.AddObject(newPanel, false, int.MaxValue);
            #endregion

            #region RESTORE SETTINGS

            // Append the message to the panel
            StringBuilder sb = new StringBuilder();
            // Step 2 describes the other upgraders, which restore mappings while this one does
            // not, so the text should change if that behaviour changes.
            sb.Append("********************************************\n")
                .Append("******* After Upgrade components... ********\n")
                .Append("********************************************\n")
                .Append("\nThese actions may be necessary after the upgrade process:\n")
                .Append("1) Set the modifiers (flatten, graft etc.) on the upgraded sender component again.\n")
                .Append("2) On the other upgraded components the flatten and graft modifiers are kept, but others (e.g. simplify) must be redefined.\n")
                .Append("3) If the upgraded components were part of any group, recreate the group or re-add them to the group.\n")
                .Append("4) User may customize the wire display that is reset to default style during the upgrade process.\n")
                .Append("5) If model is not transferred correctly, change any input parameter to trigger model update.\n")
                .Append("For background information and more hints read the add-on manual.");
            // The text is set before SetComponentPosition, which sizes the panel from its current
            // bounds.
            newPanel.SetUserText(sb.ToString());

            // Set the panel's position relative to the new component
            var swappedSender = (GrassHopperToAxisVMComponent_OBSOLETE_V8p0)target_newSenderComponent;
            // A failed swap gives null here, and the cast passes it on, so SetComponentPosition
            // then throws.
            SetComponentPosition(swappedSender, newPanel);
            #endregion

            #region DISPLAY FULL/NICK NAMES

            // Restore the canvas full names setting
            if (CentralSettings.CanvasFullNames)
            {
                // Names are reapplied across the whole document after the swap.
                currentDocument.ConvertNickNamesToFullNames();
            }
            else
            {
                currentDocument.ConvertFullNamesToNickNames();
            }
            #endregion


            // Mark the new component as expired to force recomputation
            target_newSenderComponent.ExpireSolution(false);

            // Return the new component
            return target_newSenderComponent;
        }

        // Method to migrate the parameter sources from the old component to the new one
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // The loop is driven by the old input count, so the V8p0 sender needs at least as many
            // inputs.
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        // Method to swap the old component with the new one
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            // Swap the old component with a new one and get the new component
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            // SwapComponents can fail and return null, and null is passed on to the caller.
            if (newComponent == null)
                return null;

            return newComponent;
        }

        // Declare a new panel
        public GH_Panel newPanel = new GH_Panel();

        // Method to set the panel's position above the new component
        private void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
        {
            // Expire the panel to create its attributes
            newPanel.ExpireSolution(true);
            // Get the bounds of the panel
            float height = newPanel.Attributes.Bounds.Height;
            // These bounds exist only because of the ExpireSolution call just above.
            float width = newPanel.Attributes.Bounds.Width;
            // Create a rectangle with the enlarged bounds
            RectangleF rec = new RectangleF(0, 0, width * 4, height * 2);
            // Set the bounds of the panel
            newPanel.Attributes.Bounds = rec;

            // Set the position of the panel above the new component
            float posX = newSenderComponent.Attributes.Bounds.Left;
            float posY = newSenderComponent.Attributes.Bounds.Top;
            // The placement matches the V7p1 upgrader: the panel's bottom edge sits one original
            // height plus 30 units above the sender's top.
            newPanel.Attributes.Pivot = new PointF(posX, posY - height * 3 - 30);

            // Mark the panel as expired to force redraw
            newPanel.ExpireSolution(true);
        }
    }
}
