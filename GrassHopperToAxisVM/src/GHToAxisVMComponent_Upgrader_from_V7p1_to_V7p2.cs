using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the obsolete V7p1 sender to the V7p2 sender, keeping wires on every input and on
    /// the first two outputs, and places a note panel with follow-up steps above the new component.
    /// </summary>
    public class GHToAxisVMComponent_Upgrader_from_V7p1_to_V7p2 : IGH_UpgradeObject
    {
        // Static fields to store the active canvas and the current document
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        // Version of the upgrade process
        public DateTime Version
        {
            // Grasshopper uses this timestamp to order upgraders, so it must stay later than any
            // upgrader that produces the V7p1 sender.
            get { return new DateTime(2024, 7, 24, 10, 0, 0); }
        }

        // GUID of the component to upgrade from
        public Guid UpgradeFrom
        {
            // A throwaway instance is built only to read its ComponentGuid, so every call
            // constructs a component.
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V7p1().ComponentGuid; }
        }

        // GUID of the component to upgrade to
        public Guid UpgradeTo
        {
            // SwapComponent passes this GUID to SwapComponents, so it must name the same type that
            // Upgrade later casts the swapped object to.
            get { return new GrassHopperToAxisVMComponent_OBSOLETE_V7p2().ComponentGuid; }
        }

        // Method to perform the upgrade
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast the target object to an IGH_Component
            IGH_Component sourceObj = target as IGH_Component;


            #region SAVE SETTINGS

            // List to store the data mappings of the input parameters of the old component
            List<GH_DataMapping> oldInputDataMappings = new List<GH_DataMapping>();
            // The input and output mappings saved here are never written back, which is why the
            // panel text asks the engineer to set the modifiers again.
            foreach (IGH_Param p in sourceObj.Params.Input)
                oldInputDataMappings.Add(p.DataMapping);

            // List to store the data mappings of the output parameters of the old component
            List<GH_DataMapping> oldOutputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param p in sourceObj.Params.Output)
                oldOutputDataMappings.Add(p.DataMapping);

            #endregion


            #region REPLACE COMPONENT

            // Create an instance of the new component
            GrassHopperToAxisVMComponent_OBSOLETE_V7p2 newSenderComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V7p2();

            // Migrate the parameter sources from the old component to the new one
            MigrateSources(sourceObj, (IGH_Component)newSenderComponent);

            // Migrate the recipients from the old component's output parameters to the new one's
            GH_UpgradeUtil.MigrateRecipients(sourceObj.Params.Output[0], newSenderComponent.Params.Output[0]);
            // Only outputs 0 and 1 are rewired, so both the old and the new sender need at least
            // two outputs or this indexing throws.
            GH_UpgradeUtil.MigrateRecipients(sourceObj.Params.Output[1], newSenderComponent.Params.Output[1]);

            // Replace the input and output parameters of the old component with the new one
            GH_UpgradeUtil.ReplaceInputParameters((IGH_Component)newSenderComponent, sourceObj);
            // These calls run on the prototype instance before the swap, so its input and output
            // counts must match the old component's.
            GH_UpgradeUtil.ReplaceOutputParameters((IGH_Component)newSenderComponent, sourceObj);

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
            // This text is shown to the engineer on the canvas, so its numbered steps should stay
            // in step with what this upgrader actually keeps.
            sb.Append("********************************************\n")
                .Append("******* After Upgrade components... ********\n")
                .Append("********************************************\n")
                .Append("\nThese actions may be necessary after the upgrade process:\n")
                .Append("1) Set the modifiers (flatten, graft etc.) on the upgraded sender component again.\n")
                .Append("2) If the upgraded components were part of any group, re-add them to the group.\n")
                .Append("3) If model is not transferred correctly, change any input parameter to trigger model update.\n")
                .Append("For background information and more hints read the add-on manual.");
            // The panel is added before its text is set, so it is sized after the text is in
            // place, inside SetComponentPosition.
            newPanel.SetUserText(sb.ToString());

            // Set the panel's position relative to the new component
            var swappedSender = (GrassHopperToAxisVMComponent_OBSOLETE_V7p2)target_newSenderComponent;
            // A failed swap gives null here, and SetComponentPosition then throws on the
            // component's attributes.
            SetComponentPosition(swappedSender, newPanel);
            #endregion

            #region DISPLAY FULL/NICK NAMES

            // Restore the canvas full names setting
            if (CentralSettings.CanvasFullNames)
            {
                // The swapped-in component may carry names in the other style, so the whole
                // document is converted again to match the user's canvas preference.
                currentDocument.ConvertNickNamesToFullNames();
            }
            else
            {
                // This rewrites every object in the document, not only the upgraded one.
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
            // The loop is driven by the old input count, so the new component must have at least
            // as many inputs or indexing throws.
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

            // The result is already an IGH_DocumentObject because IGH_Component derives from it,
            // so this cast cannot turn a valid component into null.
            return newComponent as IGH_DocumentObject;
        }

        // Declare a new panel to display a message
        public GH_Panel newPanel = new GH_Panel();

        // Method to set the panel's position above the new component
        private void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
        {
            // Expire the panel to create its attributes
            newPanel.ExpireSolution(true);
            // Get the bounds of the panel
            float height = newPanel.Attributes.Bounds.Height;
            // The first ExpireSolution creates the attributes, so these reads depend on it having
            // run.
            float width = newPanel.Attributes.Bounds.Width;
            // Create a rectangle with the enlarged bounds
            System.Drawing.RectangleF rec = new RectangleF(0, 0, width * 4, height * 2);
            // Set the bounds of the panel
            newPanel.Attributes.Bounds = rec;

            // Set the position of the panel above the new component
            float posX = newSenderComponent.Attributes.Bounds.Left;
            float posY = newSenderComponent.Attributes.Bounds.Top;
            // The panel is doubled in height but lifted by three of its original heights plus 30
            // units, so its bottom edge sits one height plus 30 above the sender's top. For
            // example, a height of 20 places the pivot 90 units above the top and leaves a 50-unit
            // gap.
            newPanel.Attributes.Pivot = new PointF(posX, posY - height * 3 - 30);

            // Mark the panel as expired to force redraw
            newPanel.ExpireSolution(true);
        }
    }
}
