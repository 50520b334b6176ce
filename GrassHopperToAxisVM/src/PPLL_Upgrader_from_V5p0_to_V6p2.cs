/*
 * Upgrades a GH_PPLL_OBSOLETE_V5p0 component to the GH_PPLL_OBSOLETE_V7p2 type and preserves its
 * wiring and data mappings. Upgrade snapshots each input's mapping and output 0's mapping, then
 * moves connections onto a temporary GH_PPLL_OBSOLETE_V7p2. After swapping the component in the
 * document through SwapComponent, it restores the snapshots on the replacement, matching inputs by
 * position. The target type must expose at least as many inputs as the source.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class PPLL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// A throwaway instance provides the ComponentGuid used to match objects for this upgrade.
        /// </summary>
        public Guid UpgradeFrom => new GH_PPLL_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_PPLL_OBSOLETE_V7p2().ComponentGuid;

        /// <summary>
        /// Shared by all instances and rewritten on each call.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Taken before the swap because the returned component is a new instance. With two
            // inputs, mappings 0 and 1 are reapplied in the same order.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            // Only output 0's mapping is carried across.
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            GH_PPLL_OBSOLETE_V7p2 newComponent = new GH_PPLL_OBSOLETE_V7p2();

            // Each old input's wires move to the same-position input of newComponent.
            MigrateSources(source, newComponent);

            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // Assumes the swap yields a GH_PPLL_OBSOLETE_V7p2.
            GH_PPLL_OBSOLETE_V7p2 newSwappedComponent = swappedComponent as GH_PPLL_OBSOLETE_V7p2;

            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            // Restores output 0's mapping captured above.
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // The name conversion applies to the whole document.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // update
            swappedComponent.ExpireSolution(false);
            // Marked expired without an immediate recompute before being returned.
            return swappedComponent;

        }
        /// <summary>
        /// Loops over the source inputs. A target with fewer inputs causes an index exception.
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
        /// Uses GH_UpgradeUtil.SwapComponents with UpgradeTo to put the new component in place.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
