/*
 * Replaces a GH_NL_OBSOLETE_V5p0 component with a GH_NL component and keeps its input and output
 * wires and its data mappings. Upgrade snapshots the mappings, moves wires to a temporary GH_NL,
 * swaps the component in the document through SwapComponent, and restores the snapshots on the
 * replacement. Each input is matched to the new one at the same index, so GH_NL needs at least as
 * many inputs as the obsolete component.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class NL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// Objects whose id equals this throwaway instance's ComponentGuid are routed to Upgrade.
        /// </summary>
        public Guid UpgradeFrom => new GH_NL_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_NL().ComponentGuid;

        /// <summary>
        /// Static fields are shared by all instances of this class and reset on every call.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Held in a list because the component returned by the swap starts without these
            // mappings. With two inputs, entries 0 and 1 are reapplied to its inputs 0 and 1.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            // Only output 0's mapping is preserved.
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            GH_NL newComponent = new GH_NL();

            // Moves each old input's sources to the same-index input of newComponent.
            MigrateSources(source, newComponent);

            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // The cast expects the swapped object to be a GH_NL.
            GH_NL newSwappedComponent = swappedComponent as GH_NL;

            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // Affects the names of every object in the document.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // update
            swappedComponent.ExpireSolution(false);
            // The earlier ExpireSolution(false) flags the replacement for recomputation without
            // starting it now.
            return swappedComponent;

        }
        /// <summary>
        /// Iterates the source's input count, so the target must have at least that many inputs.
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
        /// Calls GH_UpgradeUtil.SwapComponents with UpgradeTo and returns the new document object.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
