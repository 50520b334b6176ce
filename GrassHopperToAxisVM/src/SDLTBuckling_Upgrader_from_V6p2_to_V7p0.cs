using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades a component whose successor inserts two inputs, at slots 0 and 2, ahead of and
    /// between the old ones. Upgrade records the input mappings and the output 0 mapping.
    /// MigrateSources moves old input 0 to new input 1 and old input i to new input i + 2 for i of
    /// 1 or more. The recipients of output 0 move across unchanged. After the swap, the saved input
    /// mappings are restored with the same index shift, so new inputs 0 and 2 keep what the new
    /// component had. Names across the document are then converted, and the component is expired so
    /// that it recomputes.
    /// </summary>
    public class SDLTBuckling_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 03, 28, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_SD_LateralTorsionalBuckling_OBSOLETE_V6p2().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_SD_LateralTorsionalBuckling().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old inputs data mapping
            List<GH_DataMapping> inputMapping = new List<GH_DataMapping>();
            // Entry i of this list is old input i, which the restore loop shifts to its new slot.
            foreach (IGH_Param p in oldComponent.Params.Input)
                inputMapping.Add(p.DataMapping);
            // store old outputs data mapping
            GH_DataMapping outputMapping = oldComponent.Params.Output[0].DataMapping;

            // migrate sources and recipients
            GH_SD_LateralTorsionalBuckling newComponent = new GH_SD_LateralTorsionalBuckling();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            // replace old parameters with v7.0 parameters
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            GH_SD_LateralTorsionalBuckling UpdatedComponent = new_component as GH_SD_LateralTorsionalBuckling;

            // restore saved data mappings
            for (int i = 0; i < inputMapping.Count; i++)
                UpdatedComponent.Params.Input[i == 0 ? 1 : i + 2].DataMapping = inputMapping[i];
            // Output 0 keeps the same index in both versions, so its mapping goes back in place.
            UpdatedComponent.Params.Output[0].DataMapping = outputMapping;

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // refresh
            new_component.ExpireSolution(false);

            return new_component;
        }

        /// <summary>
        /// Spells out the eleven old inputs and their shifted slots one by one; the pattern is old
        /// 0 to new 1 and old n to new n + 2 after that.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[7]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[8]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[9]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[10]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[9], target.Params.Input[11]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[12]);
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component new_component = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (new_component == null) return null;
            return new_component;
        }
    }
}
