/*
 * Upgrades a component whose successor has more inputs, so the old inputs are spread onto chosen
 * slots of the new one. Upgrade records the input mappings and the output 0 mapping.
 * MigrateSources wires the five old inputs onto new inputs 0, 1, 4, 5 and 8, and the recipients of
 * output 0 move across. After the swap, the saved input mappings go onto those same slots through
 * a lookup table, so new inputs 2, 3, 6 and 7 keep what the new component had. Names across the
 * document are then converted, and the component is expired so that it recomputes.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class SDFlexBuckling_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 03, 28, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_SD_FlexuralBuckling_OBSOLETE_V6p2().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_SD_FlexuralBuckling().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old inputs data mapping
            List<GH_DataMapping> inputMapping = new List<GH_DataMapping>();
            // Entry i of this list is old input i; the restore step maps each entry to its new
            // slot through newIndex.
            foreach (IGH_Param p in oldComponent.Params.Input)
                inputMapping.Add(p.DataMapping);
            // store old outputs data mapping
            GH_DataMapping outputMapping = oldComponent.Params.Output[0].DataMapping;

            // migrate sources and recipients
            GH_SD_FlexuralBuckling newComponent = new GH_SD_FlexuralBuckling();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            // replace old parameters with v7.0 parameters
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            GH_SD_FlexuralBuckling UpdatedComponent = new_component as GH_SD_FlexuralBuckling;

            // restore saved data mappings
            int[] newIndex = { 0, 1, 4, 5, 8 };
            for (int i = 0; i < inputMapping.Count; i++)
                UpdatedComponent.Params.Input[newIndex[i]].DataMapping = inputMapping[i];
            // Only output 0 is remapped; it keeps the same index in both versions.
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

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // Each line names one old input and its target slot explicitly, because the new inputs
            // are not in the old order.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[8]);
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component new_component = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (new_component == null) return null;
            return new_component;
        }
    }
}
