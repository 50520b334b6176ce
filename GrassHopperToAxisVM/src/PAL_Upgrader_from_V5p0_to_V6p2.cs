/*
 * Upgrades a GH_PAL_OBSOLETE_V5p0 component to GH_PAL and carries over its connections and data
 * mappings. Upgrade saves each input's mapping and the first output's mapping, then transfers the
 * wires to a temporary GH_PAL. SwapComponent puts a GH_PAL in the document, and the saved mappings
 * are written onto it, input i getting the mapping of old input i. GH_PAL therefore needs at least
 * as many inputs as the obsolete component.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class PAL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// Only objects carrying this ComponentGuid, read from a throwaway instance, reach Upgrade.
        /// </summary>
        public Guid UpgradeFrom => new GH_PAL_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_PAL().ComponentGuid;

        /// <summary>
        /// Shared across all instances of this upgrader and replaced each time Upgrade runs.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Kept aside because the swap yields a new object without these settings. With three
            // inputs, indices 0..2 are restored in the loop below.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            // Mappings are preserved for output 0 only.
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            GH_PAL newComponent = new GH_PAL();

            // Every old input passes its sources to the input of newComponent at the same
            // position.
            MigrateSources(source, newComponent);

            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // Expects the swapped object to be a GH_PAL.
            GH_PAL newSwappedComponent = swappedComponent as GH_PAL;

            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // The rename applies to all objects in the document, not only this one.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // update
            swappedComponent.ExpireSolution(false);
            // ExpireSolution(false) marks the replacement stale without running a solution
            // immediately.
            return swappedComponent;

        }
        /// <summary>
        /// Runs once per source input, so the target needs at least that many inputs.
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
        /// Asks GH_UpgradeUtil.SwapComponents for a component of type UpgradeTo in place of the old
        /// one.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
