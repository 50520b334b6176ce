/*
 * Replaces an obsolete GH_LS_OBSOLETE_V5p0 component in the document with a GH_LS component and
 * keeps its wiring and per-parameter data mappings. Upgrade first records the old mappings. It
 * then moves input and output wires onto a temporary GH_LS, swaps the component through
 * SwapComponent, and reapplies the recorded mappings to the instance that was swapped in. Inputs
 * are paired by index, so GH_LS must have at least as many inputs as the old component.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class LS_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// A throwaway instance is built only to read its ComponentGuid. Document objects with this
        /// id are the ones passed to Upgrade.
        /// </summary>
        public Guid UpgradeFrom => new GH_LS_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_LS().ComponentGuid;

        /// <summary>
        /// Static, so every instance of this upgrader shares it, and each Upgrade call overwrites
        /// it.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // The mappings are captured before the swap because SwapComponent returns a different
            // instance. For example, with three inputs, entries 0..2 here are later written to its
            // inputs 0..2.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            // Only the first output's mapping is kept.
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            GH_LS newComponent = new GH_LS();

            MigrateSources(source, newComponent);

            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            // From here on, the document holds the GH_LS returned by the swap, not newComponent.
            IGH_DocumentObject swappedComponent = SwapComponent(source);
            GH_LS newSwappedComponent = swappedComponent as GH_LS;

            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // Renaming applies to the whole document, not just the upgraded component.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // update
            swappedComponent.ExpireSolution(false);
            // ExpireSolution(false) marks the replacement stale without starting a recompute right
            // away.
            return swappedComponent;

        }
        /// <summary>
        /// Pairs inputs by position. The target needs at least source.Params.Input.Count inputs, or
        /// the indexer throws.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
            return;
        }


        /// <summary>
        /// Replaces oldComponent with a component of the UpgradeTo type and returns that
        /// replacement.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
