using Grasshopper;
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the V7p1 component straight to the V8p2 type, restoring data mappings on every
    /// input and on the single output.
    /// </summary>
    public class LP_Upgrader_from_V7p1_to_V7p2 : IGH_UpgradeObject
    {
        // Static fields to store the active canvas and the current document
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        // Version of the upgrade process
        public DateTime Version
        {
            // This timestamp is two hours earlier than the sender upgrader's from the same day, so
            // Grasshopper orders this one first.
            get { return new DateTime(2024, 7, 24, 8, 0, 0); }
        }

        // GUID of the component to upgrade from
        public Guid UpgradeFrom
        {
            get { return new GH_LP_OBSOLETE_V7p1().ComponentGuid; }
        }

        // GUID of the component to upgrade to
        public Guid UpgradeTo
        {
            get { return new GH_LP_OBSOLETE_V8p2().ComponentGuid; }
        }

        // Method to perform the upgrade
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast the target object to an IGH_Component
            IGH_Component sourceObj = target as IGH_Component;


            #region SAVE SETTINGS

            // List to store the data mappings of the input parameters of the old component
            var oldInputDataMappings = new System.Collections.Generic.List<GH_DataMapping>();
            foreach (var param in sourceObj.Params.Input)
                oldInputDataMappings.Add(param.DataMapping);

            // Data mapping of the output parameter of the old component
            var oldOutputDataMapping = sourceObj.Params.Output[0].DataMapping;

            #endregion


            #region REPLACE COMPONENT

            // Create an instance of the new component
            var newComponent = new GH_LP_OBSOLETE_V8p2();

            // Migrate the parameter sources from the old component to the new one
            MigrateSources(sourceObj, newComponent);

            // Migrate the recipients from the old component's output parameters to the new one's
            GH_UpgradeUtil.MigrateRecipients(sourceObj.Params.Output[0], newComponent.Params.Output[0]);

            // Replace the input and output parameters of the old component with the new one
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, sourceObj);
            // As in the sender upgrader, the prototype's parameters are replaced before the swap,
            // so its parameter counts must match the old component's.
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, sourceObj);

            // Swap the old component with the new one
            IGH_DocumentObject new_source = SwapComponent(sourceObj);

            #endregion


            #region RESTORE SETTINGS

            // Restore the settings of the new component
            GH_LP_OBSOLETE_V8p2 newSource = (GH_LP_OBSOLETE_V8p2)new_source;

            // Restore the settings of the new component
            for (int i = 0; i < oldInputDataMappings.Count; i++)
                newSource.Params.Input[i].DataMapping = oldInputDataMappings[i];

            // Restoring assumes the new component has at least as many inputs as the old one and
            // that they keep the same order and index.
            newSource.Params.Output[0].DataMapping = oldOutputDataMapping;

            #endregion


            #region DISPLAY FULL/NICK NAMES

            // Get the active canvas and store it in the static field
            activeCanvas = Instances.ActiveCanvas;
            // Get the document being upgraded
            currentDocument = document;

            // Restore the canvas full names setting
            if (CentralSettings.CanvasFullNames)
            {
                // Display names are reapplied to the whole document after the swap so they follow
                // the canvas preference.
                currentDocument.ConvertNickNamesToFullNames();
            }
            else
            {
                currentDocument.ConvertFullNamesToNickNames();
            }
            #endregion


            // Mark the new component as expired to force recomputation
            new_source.ExpireSolution(false);

            // Return the new component
            return new_source;
        }

        // Method to migrate the parameter sources from the old component to the new one
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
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
            if (newComponent == null)
                return null;

            return newComponent;
        }
    }
}
