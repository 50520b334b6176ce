using Grasshopper;
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the V7p2 DPLL to the current type. A new input is inserted at index 4, so old
    /// inputs 4 to 8 shift to new inputs 5 to 9.
    /// </summary>
    public class DPLL_Upgrader_from_V7p2_to_V8p0 : IGH_UpgradeObject
    {
        // Static fields to store the active canvas and the current document
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        // Version of the upgrade process
        public DateTime Version
        {
            // Shares its timestamp with the DCL upgrader.
            get { return new DateTime(2025, 2, 11, 8, 0, 0); }
        }

        // GUID of the component to upgrade from
        public Guid UpgradeFrom
        {
            get { return new GH_DPLL_OBSOLETE_V7p2().ComponentGuid; }
        }

        // GUID of the component to upgrade to
        public Guid UpgradeTo
        {
            get { return new GH_DPLL().ComponentGuid; }
        }

        // Method to perform the upgrade
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast the target object to an IGH_Component
            IGH_Component source = target as IGH_Component;


            #region SAVE SETTINGS

            // List to store the data mappings of the input parameters of the old component
            var oldInputDataMappings = new System.Collections.Generic.List<GH_DataMapping>();
            // At least nine inputs are expected, because the restore step reads saved mappings 0
            // through 8.
            foreach (var param in source.Params.Input)
                oldInputDataMappings.Add(param.DataMapping);

            // Data mapping of the output parameter of the old component
            var oldOutputDataMapping = source.Params.Output[0].DataMapping;

            #endregion


            #region REPLACE COMPONENT

            // Create an instance of the new component
            var newComponent = new GH_DPLL();

            // Migrate the parameter sources from the old component to the new one
            MigrateSources(source, newComponent);

            // Migrate the recipients from the old component's output parameters to the new one's
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            // Replace the input and output parameters of the old component with the new one
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            // The prototype's parameters are replaced before the swap, so the shifted layout has
            // to be rebuilt from the new type by SwapComponents.
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            // Swap the old component with the new one
            IGH_DocumentObject new_source = SwapComponent(source);

            #endregion


            #region RESTORE SETTINGS

            // Restore the settings of the new component
            GH_DPLL newSource = (GH_DPLL)new_source;

            // Restore the settings of the new component

            newSource.Params.Input[0].DataMapping = oldInputDataMappings[0];
            newSource.Params.Input[1].DataMapping = oldInputDataMappings[1];
            newSource.Params.Input[2].DataMapping = oldInputDataMappings[2];
            // Inputs 0 to 3 keep their indices, and new input 4 is left with its default mapping.
            newSource.Params.Input[3].DataMapping = oldInputDataMappings[3];

            // From here on, the new index is the old index plus one. For example, old input 4 maps
            // to new input 5.
            newSource.Params.Input[5].DataMapping = oldInputDataMappings[4];
            newSource.Params.Input[6].DataMapping = oldInputDataMappings[5];
            newSource.Params.Input[7].DataMapping = oldInputDataMappings[6];
            newSource.Params.Input[8].DataMapping = oldInputDataMappings[7];
            newSource.Params.Input[9].DataMapping = oldInputDataMappings[8];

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
                // Names are reapplied across the whole document after the swap.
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
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[2]);
            // New input 4 gets no sources, which matches the gap left in the mapping restore.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[3]);

            // This plus-one shift must stay in step with the mapping restore above, or wires and
            // modifiers end up on different inputs.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[7]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[8]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[9]);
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
