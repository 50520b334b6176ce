/*
 * Migrates a GH_NS_OBSOLETE_V5p0 component to GH_NS and preserves its wires and data mappings.
 * Upgrade stores the mapping of every input and of output 0. It moves the connections onto a
 * temporary GH_NS, performs the document swap in SwapComponent, and reapplies the stored mappings
 * by index to the replacement. The new type must offer at least as many inputs as the old one.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class NS_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// A temporary instance supplies the ComponentGuid that selects the objects this upgrader
        /// handles.
        /// </summary>
        public Guid UpgradeFrom => new GH_NS_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_NS().ComponentGuid;

        /// <summary>
        /// Static, so all instances share the last canvas and document seen.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Recorded before the swap because the swapped-in component is a new instance. For
            // example, with five inputs, five mappings are stored and written back in order.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            GH_NS newComponent = new GH_NS();

            // Input wires are moved position by position to newComponent.
            MigrateSources(source, newComponent);

            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // The cast assumes the swap produced a GH_NS.
            GH_NS newSwappedComponent = swappedComponent as GH_NS;

            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            // Mappings of outputs after the first are not carried over.
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // The rename covers every object in the document, according to the canvas full-name
            // setting.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // update
            swappedComponent.ExpireSolution(false);
            // Returned after being marked expired with no immediate recompute.
            return swappedComponent;

        }
        /// <summary>
        /// Index-based pairing. A target with fewer inputs than the source makes the indexer throw.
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
        /// Swaps through GH_UpgradeUtil.SwapComponents using the UpgradeTo id.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
