using Grasshopper;
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the V7p2 settings component to the current one. The new component has an extra
    /// input at index 2, so old inputs 2 to 6 shift to new inputs 3 to 7.
    /// </summary>
    public class AxisSettings_Upgrader_from_V7p2_to_V8p0 : IGH_UpgradeObject
    {
        // Static fields to store the active canvas and the current document
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        // Version of the upgrade process
        public DateTime Version
        {
            // Later than the V7p1 upgraders, so a V7p1-to-V7p2 chain finishes before this step.
            get { return new DateTime(2025, 2, 10, 8, 0, 0); }
        }

        // GUID of the component to upgrade from
        public Guid UpgradeFrom
        {
            get { return new GH_AxisSettings_OBSOLETE_V7p2().ComponentGuid; }
        }

        // GUID of the component to upgrade to
        public Guid UpgradeTo
        {
            get { return new GH_AxisSettings().ComponentGuid; }
        }

        // Method to perform the upgrade
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast the target object to an IGH_Component
            IGH_Component sourceObj = target as IGH_Component;


            #region SAVE SETTINGS

            // List to store the data mappings of the input parameters of the old component
            var oldInputDataMappings = new System.Collections.Generic.List<GH_DataMapping>();
            // At least seven inputs are expected, because the restore step reads saved mappings 0
            // through 6.
            foreach (var param in sourceObj.Params.Input)
                oldInputDataMappings.Add(param.DataMapping);

            // Data mapping of the output parameter of the old component
            var oldOutputDataMapping = sourceObj.Params.Output[0].DataMapping;

            #endregion


            #region REPLACE COMPONENT

            // Create an instance of the new component
            var newComponent = new GH_AxisSettings();

            // Migrate the parameter sources from the old component to the new one
            MigrateSources(sourceObj, newComponent);

            // Migrate the recipients from the old component's output parameters to the new one's
            GH_UpgradeUtil.MigrateRecipients(sourceObj.Params.Output[0], newComponent.Params.Output[0]);

            // Replace the input and output parameters of the old component with the new one
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, sourceObj);
            // The prototype's parameters are replaced before the swap, so the shifted layout has
            // to be rebuilt from the new type by SwapComponents.
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, sourceObj);

            // Swap the old component with the new one
            IGH_DocumentObject new_source = SwapComponent(sourceObj);

            #endregion


            #region RESTORE SETTINGS

            // Restore the settings of the new component
            GH_AxisSettings newSource = (GH_AxisSettings)new_source;

            // Restore the settings of the new component
 
            newSource.Params.Input[0].DataMapping = oldInputDataMappings[0];
            // New input 2 is skipped on purpose and keeps its default mapping, since it has no
            // counterpart in the old component.
            newSource.Params.Input[1].DataMapping = oldInputDataMappings[1];

            // From here on, the new index is the old index plus one. For example, old input 2 maps
            // to new input 3.
            newSource.Params.Input[3].DataMapping = oldInputDataMappings[2];
            newSource.Params.Input[4].DataMapping = oldInputDataMappings[3];
            newSource.Params.Input[5].DataMapping = oldInputDataMappings[4];
            newSource.Params.Input[6].DataMapping = oldInputDataMappings[5];
            // Old input 6 is the last one mapped, so any old inputs past index 6 lose their
            // mappings.
            newSource.Params.Input[7].DataMapping = oldInputDataMappings[6];

            // Only a single output is carried over.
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
                // Names are reapplied across the whole document after the swap so they follow the
                // canvas preference.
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
            // This must follow the same index shift as the mapping restore, with new input 2 left
            // unwired.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);

            // Old input 2 moves to new input 3, and the same plus-one shift continues through old
            // input 6.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[7]);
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
